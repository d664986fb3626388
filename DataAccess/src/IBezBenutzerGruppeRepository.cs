/*
 * Declares reads and writes for BezBenutzerGruppe records, with the same members as the other
 * repository interfaces here minus IBenutzerRepository's extra calls: Guid lookup,
 * condition-string query, single and list Insert, Update, Delete, and CommitChanges.
 */
using System;
using System.Collections.Generic;
using Entities;

namespace DataAccess
{
    public interface IBezBenutzerGruppeRepository
    {
        List<BezBenutzerGruppe> GetAll();
        BezBenutzerGruppe GetById(System.Guid idx);
        List<BezBenutzerGruppe> Find(string ConditionString);
        void Insert(BezBenutzerGruppe _BezBenutzerGruppe);
        void Insert(List<BezBenutzerGruppe> _BezBenutzerGruppes);
        void Update(BezBenutzerGruppe _BezBenutzerGruppe);
        void Update(List<BezBenutzerGruppe> _BezBenutzerGruppes);
        void Delete(BezBenutzerGruppe _BezBenutzerGruppe);
        void Delete(List<BezBenutzerGruppe> _BezBenutzerGruppes);
        void Delete(string ConditionString);
        void CommitChanges();
    }
}
