using Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess
{
    /// <summary>
    /// Repository for BezBenutzerGruppe rows. Changes are queued in the DataContext owned by this
    /// instance and reach the database only through its CommitChanges.
    /// </summary>
    public class BezBenutzerGruppeRepository : RepositoryBase<BezBenutzerGruppe>, IBezBenutzerGruppeRepository
    {
        #region Viewdaten
        public List<BezBenutzerGruppe> GetAll()
        {
            return _entityTable.ToList<BezBenutzerGruppe>();
        }

        /// <summary>
        /// Single demands exactly one match. Zero matches or a duplicate idx throw
        /// InvalidOperationException.
        /// </summary>
        public BezBenutzerGruppe GetById(Guid idx)
        {
            BezBenutzerGruppe _gefunden =
            _entityTable.Where(_BezBenutzerGruppe => _BezBenutzerGruppe.idx == idx).Single();

            return _gefunden;
        }

        public List<BezBenutzerGruppe> Find(string ConditionString)
        {
            // An empty or null condition skips building SQL text and reads the whole table.
            if (String.IsNullOrEmpty(ConditionString)) return _entityTable.ToList<BezBenutzerGruppe>();  // Alles ist Vergleichen soll
            // The text goes unchanged after WHERE. For example, "a = 1" yields "select * from
            // BezBenutzerGruppe where a = 1".
            var QueryString = String.Format("select * from {0} where {1}", "BezBenutzerGruppe", ConditionString);
            var _BezBenutzerGruppes = DataContext.ExecuteQuery<BezBenutzerGruppe>(QueryString);
            return _BezBenutzerGruppes.ToList<BezBenutzerGruppe>();
        }

        #endregion Viewdaten

        #region DML

        /// <summary>
        /// Datensatz einfuegen und Entity-Status auf "Added" setzen
        /// </summary>
        /// <param name="_BezBenutzerGruppe"></param>
        public void Insert(BezBenutzerGruppe _BezBenutzerGruppe)
        {
            _entityTable.InsertOnSubmit(_BezBenutzerGruppe);
            _BezBenutzerGruppe.EntityState = Entities.EntityState.Added;
        }

        /// <summary>
        /// A null list throws at the foreach, and an empty list queues nothing.
        /// </summary>
        public void Insert(List<BezBenutzerGruppe> _BezBenutzerGruppes)
        {
            foreach (BezBenutzerGruppe _BezBenutzerGruppe in _BezBenutzerGruppes)
            {
                _entityTable.InsertOnSubmit(_BezBenutzerGruppe);
                _BezBenutzerGruppe.EntityState = Entities.EntityState.Added;
            }
        }

        /// <summary>
        /// VOR Update dem Context in Kenntnis bringen, dann EntityState setzen
        /// </summary>
        /// <param name="_BezBenutzerGruppe"></param>
        public void Update(BezBenutzerGruppe _BezBenutzerGruppe)
        {
            // wenn nicht enthalten, den Context kennen lernen
            if (!_entityTable.Contains(_BezBenutzerGruppe)) _entityTable.Attach(_BezBenutzerGruppe);
            _BezBenutzerGruppe.EntityState = Entities.EntityState.Changed;
        }

        public void Update(List<BezBenutzerGruppe> _BezBenutzerGruppes)
        {
            foreach (BezBenutzerGruppe _BezBenutzerGruppe in _BezBenutzerGruppes)
            {
                // wenn nicht enthalten, den Context kennen lernen
                if (!_entityTable.Contains(_BezBenutzerGruppe)) _entityTable.Attach(_BezBenutzerGruppe);
                _BezBenutzerGruppe.EntityState = Entities.EntityState.Changed;
            }
        }

        /// <summary>
        /// VOR Delete dem Context in Kenntnis bringen, dann EntityState setzen, dann exec
        /// </summary>
        /// <param name="_BezBenutzerGruppe"></param>
        public void Delete(BezBenutzerGruppe _BezBenutzerGruppe)
        {
            // wenn nicht enthalten, den Context kennen lernen
            if (_entityTable.GetOriginalEntityState(_BezBenutzerGruppe) == null) _entityTable.Attach(_BezBenutzerGruppe);
            // GetOriginalEntityState returns null for an untracked entity, so the attach above
            // runs before DeleteOnSubmit needs the entity tracked.
            _entityTable.DeleteOnSubmit(_BezBenutzerGruppe);
            _BezBenutzerGruppe.EntityState = Entities.EntityState.Deleted;
            // Kommt noch per _context.CommitChanges(); wenns was zu löschen gibt
        }

        public void Delete(List<BezBenutzerGruppe> _BezBenutzerGruppes)
        {
            foreach (BezBenutzerGruppe _BezBenutzerGruppe in _BezBenutzerGruppes)
            {
                // wenn nicht enthalten, den Context kennen lernen
                if (_entityTable.GetOriginalEntityState(_BezBenutzerGruppe) == null) _entityTable.Attach(_BezBenutzerGruppe);
                _entityTable.DeleteOnSubmit(_BezBenutzerGruppe);
                _BezBenutzerGruppe.EntityState = Entities.EntityState.Deleted;
            }
        }
        public void Delete(string ConditionString)
        {
            // A null or empty ConditionString selects every row, so all of them are queued for
            // deletion.
            List<BezBenutzerGruppe> _BezBenutzerGruppes = Find(ConditionString);
            // wenn nicht enthalten, den Context kennen lernen
            foreach (BezBenutzerGruppe _BezBenutzerGruppe in _BezBenutzerGruppes)
            {
                if (!_entityTable.Contains(_BezBenutzerGruppe)) _entityTable.Attach(_BezBenutzerGruppe);
                _entityTable.DeleteOnSubmit(_BezBenutzerGruppe);
                _BezBenutzerGruppe.EntityState = Entities.EntityState.Deleted;
            }
        }
        #endregion DML

    }
}
