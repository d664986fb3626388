using Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess
{
    /// <summary>
    /// Repository for BezBenutzerRecht rows. Every DML call only marks entities in the context and
    /// sets EntityState. The database changes on CommitChanges.
    /// </summary>
    public class BezBenutzerRechtRepository : RepositoryBase<BezBenutzerRecht>, IBezBenutzerRechtRepository
    {
        #region Viewdaten
        public List<BezBenutzerRecht> GetAll()
        {
            return _entityTable.ToList<BezBenutzerRecht>();
        }

        /// <summary>
        /// Single throws InvalidOperationException unless exactly one row carries this idx.
        /// </summary>
        public BezBenutzerRecht GetById(Guid idx)
        {
            BezBenutzerRecht _gefunden =
            _entityTable.Where(_BezBenutzerRecht => _BezBenutzerRecht.idx == idx).Single();

            return _gefunden;
        }

        public List<BezBenutzerRecht> Find(string ConditionString)
        {
            if (String.IsNullOrEmpty(ConditionString)) return _entityTable.ToList<BezBenutzerRecht>();  // Alles ist Vergleichen soll
            // The predicate is inserted literally after WHERE. For example, "a = 1" becomes
            // "select * from BezBenutzerRecht where a = 1".
            var QueryString = String.Format("select * from {0} where {1}", "BezBenutzerRecht", ConditionString);
            var _BezBenutzerRechts = DataContext.ExecuteQuery<BezBenutzerRecht>(QueryString);
            return _BezBenutzerRechts.ToList<BezBenutzerRecht>();
        }

        #endregion Viewdaten

        #region DML

        /// <summary>
        /// Datensatz einfuegen und Entity-Status auf "Added" setzen
        /// </summary>
        /// <param name="_BezBenutzerRecht"></param>
        public void Insert(BezBenutzerRecht _BezBenutzerRecht)
        {
            _entityTable.InsertOnSubmit(_BezBenutzerRecht);
            _BezBenutzerRecht.EntityState = Entities.EntityState.Added;
        }

        public void Insert(List<BezBenutzerRecht> _BezBenutzerRechts)
        {
            foreach (BezBenutzerRecht _BezBenutzerRecht in _BezBenutzerRechts)
            {
                _entityTable.InsertOnSubmit(_BezBenutzerRecht);
                _BezBenutzerRecht.EntityState = Entities.EntityState.Added;
            }
        }

        /// <summary>
        /// VOR Update dem Context in Kenntnis bringen, dann EntityState setzen
        /// </summary>
        /// <param name="_BezBenutzerRecht"></param>
        public void Update(BezBenutzerRecht _BezBenutzerRecht)
        {
            // wenn nicht enthalten, den Context kennen lernen
            if (!_entityTable.Contains(_BezBenutzerRecht)) _entityTable.Attach(_BezBenutzerRecht);
            // The flag is set whether or not the attach above happened. The Contains check avoids
            // the exception Attach raises for an already tracked entity.
            _BezBenutzerRecht.EntityState = Entities.EntityState.Changed;
        }

        public void Update(List<BezBenutzerRecht> _BezBenutzerRechts)
        {
            foreach (BezBenutzerRecht _BezBenutzerRecht in _BezBenutzerRechts)
            {
                // wenn nicht enthalten, den Context kennen lernen
                if (!_entityTable.Contains(_BezBenutzerRecht)) _entityTable.Attach(_BezBenutzerRecht);
                _BezBenutzerRecht.EntityState = Entities.EntityState.Changed;
            }
        }

        /// <summary>
        /// VOR Delete dem Context in Kenntnis bringen, dann EntityState setzen, dann exec
        /// </summary>
        /// <param name="_BezBenutzerRecht"></param>
        public void Delete(BezBenutzerRecht _BezBenutzerRecht)
        {
            // wenn nicht enthalten, den Context kennen lernen
            if (_entityTable.GetOriginalEntityState(_BezBenutzerRecht) == null) _entityTable.Attach(_BezBenutzerRecht);
            // DeleteOnSubmit only accepts tracked entities, so this call must follow the attach
            // check.
            _entityTable.DeleteOnSubmit(_BezBenutzerRecht);
            _BezBenutzerRecht.EntityState = Entities.EntityState.Deleted;
            // Kommt noch per _context.CommitChanges(); wenns was zu löschen gibt
        }

        /// <summary>
        /// Items are handled in list order. If one throws, the earlier ones stay queued in the
        /// context.
        /// </summary>
        public void Delete(List<BezBenutzerRecht> _BezBenutzerRechts)
        {
            foreach (BezBenutzerRecht _BezBenutzerRecht in _BezBenutzerRechts)
            {
                // wenn nicht enthalten, den Context kennen lernen
                if (_entityTable.GetOriginalEntityState(_BezBenutzerRecht) == null) _entityTable.Attach(_BezBenutzerRecht);
                _entityTable.DeleteOnSubmit(_BezBenutzerRecht);
                _BezBenutzerRecht.EntityState = Entities.EntityState.Deleted;
            }
        }
        public void Delete(string ConditionString)
        {
            // A null or empty condition returns the whole table, so every row gets queued for
            // deletion.
            List<BezBenutzerRecht> _BezBenutzerRechts = Find(ConditionString);
            // wenn nicht enthalten, den Context kennen lernen
            foreach (BezBenutzerRecht _BezBenutzerRecht in _BezBenutzerRechts)
            {
                if (!_entityTable.Contains(_BezBenutzerRecht)) _entityTable.Attach(_BezBenutzerRecht);
                _entityTable.DeleteOnSubmit(_BezBenutzerRecht);
                _BezBenutzerRecht.EntityState = Entities.EntityState.Deleted;
            }
        }
        #endregion DML
    }
}
