/*
 * Declares reads and writes for BezGruppeRecht records: Guid lookup, condition-string Find and
 * Delete, entity and list overloads of Insert, Update and Delete, and CommitChanges.
 */
using System;
using System.Collections.Generic;
using Entities;

namespace DataAccess
{
    public interface IBezGruppeRechtRepository
    {
        List<BezGruppeRecht> GetAll();
        /// <summary>
        /// Lookups by id use a System.Guid.
        /// </summary>
        BezGruppeRecht GetById(System.Guid idx);
        List<BezGruppeRecht> Find(string ConditionString);
        void Insert(BezGruppeRecht _BezGruppeRecht);
        void Insert(List<BezGruppeRecht> _BezGruppeRechts);
        void Update(BezGruppeRecht _BezGruppeRecht);
        void Update(List<BezGruppeRecht> _BezGruppeRechts);
        void Delete(BezGruppeRecht _BezGruppeRecht);
        void Delete(List<BezGruppeRecht> _BezGruppeRechts);
        void Delete(string ConditionString);
        void CommitChanges();
    }
}
