/*
 * Declares reads and writes for Benutzergruppe entities: lookup by Guid, by condition string or
 * all rows, single and list overloads of Insert, Update and Delete, and CommitChanges.
 */
using System;
using System.Collections.Generic;
using Entities;

namespace DataAccess
{
    public interface IBenutzergruppeRepository
    {
        List<Benutzergruppe> GetAll();
        Benutzergruppe GetById(System.Guid idx);
        List<Benutzergruppe> Find(string ConditionString);
        void Insert(Benutzergruppe _Benutzergruppe);
        void Insert(List<Benutzergruppe> _Benutzergruppes);
        void Update(Benutzergruppe _Benutzergruppe);
        void Update(List<Benutzergruppe> _Benutzergruppes);
        void Delete(Benutzergruppe _Benutzergruppe);
        void Delete(List<Benutzergruppe> _Benutzergruppes);
        /// <summary>
        /// Picks what to delete by a condition string instead of by entity.
        /// </summary>
        void Delete(string ConditionString);
        void CommitChanges();
    }
}
