using Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess
{
    /// <summary>
    /// Repository for Benutzer rows. Insert, Update and Delete only queue work in this instance's
    /// DataContext and set the entity's own EntityState flag. Nothing reaches the database until
    /// CommitChanges is called on this same instance.
    /// </summary>
    public class BenutzerRepository : RepositoryBase<Benutzer>, IBenutzerRepository
    {
        #region Viewdaten
        public List<Benutzer> GetAll()
        {
            return _entityTable.ToList<Benutzer>();
        }

        /// <summary>
        /// Single throws InvalidOperationException when no row, or more than one row, has this idx,
        /// so callers get an exception rather than null.
        /// </summary>
        public Benutzer GetById(Guid idx)
        {
            Benutzer _gefunden =
            _entityTable.Where(_Benutzer => _Benutzer.idx == idx).Single();

            return _gefunden;
        }

        public List<Benutzer> Find(string ConditionString)
        {
            if (String.IsNullOrEmpty(ConditionString)) return _entityTable.ToList<Benutzer>();  // Alles ist Vergleichen soll
            // ConditionString goes verbatim after WHERE and must be a complete SQL predicate over
            // the table's columns. For example, "a = 1" becomes "select * from Benutzer where a =
            // 1".
            var QueryString = String.Format("select * from {0} where {1}", "Benutzer", ConditionString);
            var _Benutzers = DataContext.ExecuteQuery<Benutzer>(QueryString);
            return _Benutzers.ToList<Benutzer>();
        }

        #endregion Viewdaten

        #region DML

        /// <summary>
        /// Datensatz einfuegen und Entity-Status auf "Added" setzen
        /// </summary>
        /// <param name="_Benutzer"></param>
        public void Insert(Benutzer _Benutzer)
        {
            _entityTable.InsertOnSubmit(_Benutzer);
            _Benutzer.EntityState = Entities.EntityState.Added;
        }

        public void Insert(List<Benutzer> _Benutzers)
        {
            foreach (Benutzer _Benutzer in _Benutzers)
            {
                _entityTable.InsertOnSubmit(_Benutzer);
                _Benutzer.EntityState = Entities.EntityState.Added;
            }
        }

        /// <summary>
        /// VOR Update dem Context in Kenntnis bringen, dann EntityState setzen
        /// </summary>
        /// <param name="_Benutzer"></param>
        public void Update(Benutzer _Benutzer)
        {
            // wenn nicht enthalten, den Context kennen lernen
            if (!_entityTable.Contains(_Benutzer)) _entityTable.Attach(_Benutzer);
            // Attach throws for an entity the context already tracks, hence the Contains check
            // above. The flag is set in both cases.
            _Benutzer.EntityState = Entities.EntityState.Changed;
        }

        public void Update(List<Benutzer> _Benutzers)
        {
            foreach (Benutzer _Benutzer in _Benutzers)
            {
                // wenn nicht enthalten, den Context kennen lernen
                if (!_entityTable.Contains(_Benutzer)) _entityTable.Attach(_Benutzer);
                _Benutzer.EntityState = Entities.EntityState.Changed;
            }
        }

        /// <summary>
        /// VOR Delete dem Context in Kenntnis bringen, dann EntityState setzen, dann exec
        /// </summary>
        /// <param name="_Benutzer"></param>
        public void Delete(Benutzer _Benutzer)
        {
            // wenn nicht enthalten, den Context kennen lernen
            if (_entityTable.GetOriginalEntityState(_Benutzer) == null) _entityTable.Attach(_Benutzer);
            // DeleteOnSubmit needs an entity the context tracks, so the attach check above must
            // run first.
            _entityTable.DeleteOnSubmit(_Benutzer);
            _Benutzer.EntityState = Entities.EntityState.Deleted;
            // Kommt noch per _context.CommitChanges(); wenns was zu löschen gibt
        }

        public void Delete(List<Benutzer> _Benutzers)
        {
            foreach (Benutzer _Benutzer in _Benutzers)
            {
                // wenn nicht enthalten, den Context kennen lernen
                if (_entityTable.GetOriginalEntityState(_Benutzer) == null) _entityTable.Attach(_Benutzer);
                _entityTable.DeleteOnSubmit(_Benutzer);
                _Benutzer.EntityState = Entities.EntityState.Deleted;
            }
        }
        /// <summary>
        /// A null or empty condition makes Find return every row, so this queues all Benutzer rows
        /// for deletion.
        /// </summary>
        public void Delete(string ConditionString)
        {
            List<Benutzer> _Benutzers = Find(ConditionString);
            // wenn nicht enthalten, den Context kennen lernen
            foreach (Benutzer _Benutzer in _Benutzers)
            {
                if (!_entityTable.Contains(_Benutzer)) _entityTable.Attach(_Benutzer);
                _entityTable.DeleteOnSubmit(_Benutzer);
                _Benutzer.EntityState = Entities.EntityState.Deleted;
            }
        }
        #endregion DML

        #region Business

        public bool RechtErteilen(Recht r)
        {
            return true;
        }

        public bool RechtEntziehen(Recht r)
        {
            return true;
        }

        public bool ZuGruppeHinzufuegen(Benutzergruppe b)
        {
            return true;
        }

        public bool AusGruppeEntfernen(Benutzergruppe b)
        {
            return true;
        }

        #endregion  Business

    }
}
