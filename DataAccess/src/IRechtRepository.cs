/*
 * Declares reads and writes for Recht entities: GetAll, GetById by Guid, Find by condition string,
 * entity and list overloads of Insert, Update and Delete, a condition-string Delete and
 * CommitChanges.
 */
using System;
using System.Collections.Generic;
using Entities;

namespace DataAccess
{
    public interface IRechtRepository
    {
        List<Recht> GetAll();
        Recht GetById(System.Guid idx);
        List<Recht> Find(string ConditionString);
        void Insert(Recht _Recht);
        void Insert(List<Recht> _Rechts);
        void Update(Recht _Recht);
        void Update(List<Recht> _Rechts);
        void Delete(Recht _Recht);
        void Delete(List<Recht> _Rechts);
        void Delete(string ConditionString);
        void CommitChanges();
    }
}
