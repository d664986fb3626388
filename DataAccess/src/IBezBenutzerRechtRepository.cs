/*
 * Declares reads and writes for BezBenutzerRecht records: GetAll, GetById by Guid, Find by
 * condition string, entity and list overloads of Insert, Update and Delete, and CommitChanges.
 */
using System;
using System.Collections.Generic;
using Entities;

namespace DataAccess
{
    public interface IBezBenutzerRechtRepository
    {
        List<BezBenutzerRecht> GetAll();
        BezBenutzerRecht GetById(System.Guid idx);
        /// <summary>
        /// The condition is a plain string whose syntax this contract does not fix.
        /// </summary>
        List<BezBenutzerRecht> Find(string ConditionString);
        void Insert(BezBenutzerRecht _BezBenutzerRecht);
        void Insert(List<BezBenutzerRecht> _BezBenutzerRechts);
        void Update(BezBenutzerRecht _BezBenutzerRecht);
        void Update(List<BezBenutzerRecht> _BezBenutzerRechts);
        void Delete(BezBenutzerRecht _BezBenutzerRecht);
        void Delete(List<BezBenutzerRecht> _BezBenutzerRechts);
        void Delete(string ConditionString);
        void CommitChanges();
    }
}
