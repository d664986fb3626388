using Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess
{
    /// <summary>
    /// Repository for Recht rows. The DML methods queue changes in this instance's DataContext, and
    /// only CommitChanges writes them.
    /// </summary>
    public class RechtRepository : RepositoryBase<Recht>, IRechtRepository
    {
        #region Viewdaten
        public List<Recht> GetAll()
        {
            return _entityTable.ToList<Recht>();
        }

        /// <summary>
        /// Single throws InvalidOperationException for no match or for several matches on idx.
        /// </summary>
        public Recht GetById(Guid idx)
        {
            Recht _gefunden =
            _entityTable.Where(_Recht => _Recht.idx == idx).Single();

            return _gefunden;
        }

        public List<Recht> Find(string ConditionString)
        {
            if (String.IsNullOrEmpty(ConditionString)) return _entityTable.ToList<Recht>();  // Alles ist Vergleichen soll
            // Appended as-is after WHERE. For example, "a = 1" gives "select * from Recht where a
            // = 1".
            var QueryString = String.Format("select * from {0} where {1}", "Recht", ConditionString);
            var _Rechts = DataContext.ExecuteQuery<Recht>(QueryString);
            return _Rechts.ToList<Recht>();
        }

        #endregion Viewdaten

        #region DML

        /// <summary>
        /// Datensatz einfuegen und Entity-Status auf "Added" setzen
        /// </summary>
        /// <param name="_Recht"></param>
        public void Insert(Recht _Recht)
        {
            _entityTable.InsertOnSubmit(_Recht);
            _Recht.EntityState = Entities.EntityState.Added;
        }

        public void Insert(List<Recht> _Rechts)
        {
            foreach (Recht _Recht in _Rechts)
            {
                _entityTable.InsertOnSubmit(_Recht);
                _Recht.EntityState = Entities.EntityState.Added;
            }
        }

        /// <summary>
        /// VOR Update dem Context in Kenntnis bringen, dann EntityState setzen
        /// </summary>
        /// <param name="_Recht"></param>
        public void Update(Recht _Recht)
        {
            // wenn nicht enthalten, den Context kennen lernen
            if (!_entityTable.Contains(_Recht)) _entityTable.Attach(_Recht);
            // Attach is skipped when Contains finds the entity, because attaching a tracked entity
            // throws.
            _Recht.EntityState = Entities.EntityState.Changed;
        }

        public void Update(List<Recht> _Rechts)
        {
            foreach (Recht _Recht in _Rechts)
            {
                // wenn nicht enthalten, den Context kennen lernen
                if (!_entityTable.Contains(_Recht)) _entityTable.Attach(_Recht);
                _Recht.EntityState = Entities.EntityState.Changed;
            }
        }

        /// <summary>
        /// VOR Delete dem Context in Kenntnis bringen, dann EntityState setzen, dann exec
        /// </summary>
        /// <param name="_Recht"></param>
        public void Delete(Recht _Recht)
        {
            // wenn nicht enthalten, den Context kennen lernen
            if (_entityTable.GetOriginalEntityState(_Recht) == null) _entityTable.Attach(_Recht);
            // DeleteOnSubmit rejects untracked entities, so the attach check above must precede
            // it.
            _entityTable.DeleteOnSubmit(_Recht);
            _Recht.EntityState = Entities.EntityState.Deleted;
            // Kommt noch per _context.CommitChanges(); wenns was zu löschen gibt
        }

        public void Delete(List<Recht> _Rechts)
        {
            foreach (Recht _Recht in _Rechts)
            {
                // wenn nicht enthalten, den Context kennen lernen
                if (_entityTable.GetOriginalEntityState(_Recht) == null) _entityTable.Attach(_Recht);
                _entityTable.DeleteOnSubmit(_Recht);
                _Recht.EntityState = Entities.EntityState.Deleted;
            }
        }
        public void Delete(string ConditionString)
        {
            // An empty or null condition makes Find return all rows, so every Recht row is queued
            // for deletion.
            List<Recht> _Rechts = Find(ConditionString);
            // wenn nicht enthalten, den Context kennen lernen
            foreach (Recht _Recht in _Rechts)
            {
                if (!_entityTable.Contains(_Recht)) _entityTable.Attach(_Recht);
                _entityTable.DeleteOnSubmit(_Recht);
                _Recht.EntityState = Entities.EntityState.Deleted;
            }
        }
        #endregion DML
    }
}
