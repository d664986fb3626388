using Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess
{
    /// <summary>
    /// Repository for Benutzergruppe rows. DML methods only register changes with the lazily
    /// created DataContext of this instance, and CommitChanges submits them.
    /// </summary>
    public class BenutzergruppeRepository : RepositoryBase<Benutzergruppe>, IBenutzergruppeRepository
    {
        #region Viewdaten
        public List<Benutzergruppe> GetAll()
        {
            return _entityTable.ToList<Benutzergruppe>();
        }

        /// <summary>
        /// Single throws InvalidOperationException if idx matches no row or several rows.
        /// </summary>
        public Benutzergruppe GetById(Guid idx)
        {
            Benutzergruppe _gefunden =
            _entityTable.Where(_Benutzergruppe => _Benutzergruppe.idx == idx).Single();

            return _gefunden;
        }

        public List<Benutzergruppe> Find(string ConditionString)
        {
            if (String.IsNullOrEmpty(ConditionString)) return _entityTable.ToList<Benutzergruppe>();  // Alles ist Vergleichen soll
            // The condition is appended unchanged after WHERE and must be valid SQL for this
            // table. For example, "a = 1" gives "select * from Benutzergruppe where a = 1".
            var QueryString = String.Format("select * from {0} where {1}", "Benutzergruppe", ConditionString);
            var _Benutzergruppes = DataContext.ExecuteQuery<Benutzergruppe>(QueryString);
            return _Benutzergruppes.ToList<Benutzergruppe>();
        }

        #endregion Viewdaten

        #region DML

        /// <summary>
        /// Datensatz einfuegen und Entity-Status auf "Added" setzen
        /// </summary>
        /// <param name="_Benutzergruppe"></param>
        public void Insert(Benutzergruppe _Benutzergruppe)
        {
            _entityTable.InsertOnSubmit(_Benutzergruppe);
            _Benutzergruppe.EntityState = Entities.EntityState.Added;
        }

        public void Insert(List<Benutzergruppe> _Benutzergruppes)
        {
            foreach (Benutzergruppe _Benutzergruppe in _Benutzergruppes)
            {
                _entityTable.InsertOnSubmit(_Benutzergruppe);
                _Benutzergruppe.EntityState = Entities.EntityState.Added;
            }
        }

        /// <summary>
        /// VOR Update dem Context in Kenntnis bringen, dann EntityState setzen
        /// </summary>
        /// <param name="_Benutzergruppe"></param>
        public void Update(Benutzergruppe _Benutzergruppe)
        {
            // wenn nicht enthalten, den Context kennen lernen
            if (!_entityTable.Contains(_Benutzergruppe)) _entityTable.Attach(_Benutzergruppe);
            // Attach would throw for an entity the context already knows, so the entity is
            // attached only when Contains reports it missing.
            _Benutzergruppe.EntityState = Entities.EntityState.Changed;
        }

        public void Update(List<Benutzergruppe> _Benutzergruppes)
        {
            foreach (Benutzergruppe _Benutzergruppe in _Benutzergruppes)
            {
                // wenn nicht enthalten, den Context kennen lernen
                if (!_entityTable.Contains(_Benutzergruppe)) _entityTable.Attach(_Benutzergruppe);
                _Benutzergruppe.EntityState = Entities.EntityState.Changed;
            }
        }

        /// <summary>
        /// VOR Delete dem Context in Kenntnis bringen, dann EntityState setzen, dann exec
        /// </summary>
        /// <param name="_Benutzergruppe"></param>
        public void Delete(Benutzergruppe _Benutzergruppe)
        {
            // wenn nicht enthalten, den Context kennen lernen
            if (_entityTable.GetOriginalEntityState(_Benutzergruppe) == null) _entityTable.Attach(_Benutzergruppe);
            // Attaching first is required, because DeleteOnSubmit refuses an entity the context
            // does not track.
            _entityTable.DeleteOnSubmit(_Benutzergruppe);
            _Benutzergruppe.EntityState = Entities.EntityState.Deleted;
            // Kommt noch per _context.CommitChanges(); wenns was zu löschen gibt
        }

        public void Delete(List<Benutzergruppe> _Benutzergruppes)
        {
            foreach (Benutzergruppe _Benutzergruppe in _Benutzergruppes)
            {
                // wenn nicht enthalten, den Context kennen lernen
                if (_entityTable.GetOriginalEntityState(_Benutzergruppe) == null) _entityTable.Attach(_Benutzergruppe);
                _entityTable.DeleteOnSubmit(_Benutzergruppe);
                _Benutzergruppe.EntityState = Entities.EntityState.Deleted;
            }
        }
        public void Delete(string ConditionString)
        {
            // With a null or empty condition Find returns all rows, so every group is queued for
            // deletion.
            List<Benutzergruppe> _Benutzergruppes = Find(ConditionString);
            // wenn nicht enthalten, den Context kennen lernen
            foreach (Benutzergruppe _Benutzergruppe in _Benutzergruppes)
            {
                if (!_entityTable.Contains(_Benutzergruppe)) _entityTable.Attach(_Benutzergruppe);
                _entityTable.DeleteOnSubmit(_Benutzergruppe);
                _Benutzergruppe.EntityState = Entities.EntityState.Deleted;
            }
        }
        #endregion DML
    }
}
