/*
 * Declares reads and writes for Benutzer entities: by Guid, condition string or all rows, single
 * and list forms of Insert, Update and Delete, plus CommitChanges.
 */
using System;
using System.Collections.Generic;
using Entities;

namespace DataAccess
{
    public interface IBenutzerRepository
    {
        List<Benutzer> GetAll();
        Benutzer GetById(System.Guid idx);
        List<Benutzer> Find(string ConditionString);
        void Insert(Benutzer _Benutzer);
        void Insert(List<Benutzer> _Benutzers);
        void Update(Benutzer _Benutzer);
        void Update(List<Benutzer> _Benutzers);
        void Delete(Benutzer _Benutzer);
        void Delete(List<Benutzer> _Benutzers);
        void Delete(string ConditionString);
        void CommitChanges();
        /// <summary>
        /// These four take a Recht or Benutzergruppe, not a Benutzer, and each returns a bool.
        /// </summary>
        bool RechtErteilen(Recht r);
        bool RechtEntziehen(Recht r);
        bool ZuGruppeHinzufuegen(Benutzergruppe b);
        bool AusGruppeEntfernen(Benutzergruppe b);
    }
}
