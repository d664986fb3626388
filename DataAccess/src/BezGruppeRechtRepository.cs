using Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess
{
    /// <summary>
    /// Repository for BezGruppeRecht rows. Queued inserts, updates and deletes live in this
    /// instance's DataContext until CommitChanges submits them.
    /// </summary>
    public class BezGruppeRechtRepository : RepositoryBase<BezGruppeRecht>, IBezGruppeRechtRepository
    {
        #region Viewdaten
        public List<BezGruppeRecht> GetAll()
        {
            return _entityTable.ToList<BezGruppeRecht>();
        }

        /// <summary>
        /// Single throws InvalidOperationException when the idx is missing or occurs more than
        /// once.
        /// </summary>
        public BezGruppeRecht GetById(Guid idx)
        {
            BezGruppeRecht _gefunden =
            _entityTable.Where(_BezGruppeRecht => _BezGruppeRecht.idx == idx).Single();

            return _gefunden;
        }

        public List<BezGruppeRecht> Find(string ConditionString)
        {
            if (String.IsNullOrEmpty(ConditionString)) return _entityTable.ToList<BezGruppeRecht>();  // Alles ist Vergleichen soll
            // The condition is placed verbatim after WHERE. For example, "a = 1" gives "select *
            // from BezGruppeRecht where a = 1".
            var QueryString = String.Format("select * from {0} where {1}", "BezGruppeRecht", ConditionString);
            var _BezGruppeRechts = DataContext.ExecuteQuery<BezGruppeRecht>(QueryString);
            return _BezGruppeRechts.ToList<BezGruppeRecht>();
        }

        #endregion Viewdaten

        #region DML

        /// <summary>
        /// Datensatz einfuegen und Entity-Status auf "Added" setzen
        /// </summary>
        /// <param name="_BezGruppeRecht"></param>
        public void Insert(BezGruppeRecht _BezGruppeRecht)
        {
            _entityTable.InsertOnSubmit(_BezGruppeRecht);
            _BezGruppeRecht.EntityState = Entities.EntityState.Added;
        }

        public void Insert(List<BezGruppeRecht> _BezGruppeRechts)
        {
            foreach (BezGruppeRecht _BezGruppeRecht in _BezGruppeRechts)
            {
                _entityTable.InsertOnSubmit(_BezGruppeRecht);
                _BezGruppeRecht.EntityState = Entities.EntityState.Added;
            }
        }

        /// <summary>
        /// VOR Update dem Context in Kenntnis bringen, dann EntityState setzen
        /// </summary>
        /// <param name="_BezGruppeRecht"></param>
        public void Update(BezGruppeRecht _BezGruppeRecht)
        {
            // wenn nicht enthalten, den Context kennen lernen
            if (!_entityTable.Contains(_BezGruppeRecht)) _entityTable.Attach(_BezGruppeRecht);
            // The entity is attached only if Contains reports it missing, since Attach throws for
            // an entity already tracked.
            _BezGruppeRecht.EntityState = Entities.EntityState.Changed;
        }

        public void Update(List<BezGruppeRecht> _BezGruppeRechts)
        {
            foreach (BezGruppeRecht _BezGruppeRecht in _BezGruppeRechts)
            {
                // wenn nicht enthalten, den Context kennen lernen
                if (!_entityTable.Contains(_BezGruppeRecht)) _entityTable.Attach(_BezGruppeRecht);
                _BezGruppeRecht.EntityState = Entities.EntityState.Changed;
            }
        }

        /// <summary>
        /// VOR Delete dem Context in Kenntnis bringen, dann EntityState setzen, dann exec
        /// </summary>
        /// <param name="_BezGruppeRecht"></param>
        public void Delete(BezGruppeRecht _BezGruppeRecht)
        {
            // wenn nicht enthalten, den Context kennen lernen
            if (_entityTable.GetOriginalEntityState(_BezGruppeRecht) == null) _entityTable.Attach(_BezGruppeRecht);
            // The entity must be tracked before DeleteOnSubmit, which is why the attach check
            // comes first.
            _entityTable.DeleteOnSubmit(_BezGruppeRecht);
            _BezGruppeRecht.EntityState = Entities.EntityState.Deleted;
            // Kommt noch per _context.CommitChanges(); wenns was zu löschen gibt
        }

        /// <summary>
        /// A null list throws at the foreach. If one item fails, the items before it remain queued.
        /// </summary>
        public void Delete(List<BezGruppeRecht> _BezGruppeRechts)
        {
            foreach (BezGruppeRecht _BezGruppeRecht in _BezGruppeRechts)
            {
                // wenn nicht enthalten, den Context kennen lernen
                if (_entityTable.GetOriginalEntityState(_BezGruppeRecht) == null) _entityTable.Attach(_BezGruppeRecht);
                _entityTable.DeleteOnSubmit(_BezGruppeRecht);
                _BezGruppeRecht.EntityState = Entities.EntityState.Deleted;
            }
        }
        public void Delete(string ConditionString)
        {
            // A null or empty ConditionString matches all rows, so the whole table is queued for
            // deletion.
            List<BezGruppeRecht> _BezGruppeRechts = Find(ConditionString);
            // wenn nicht enthalten, den Context kennen lernen
            foreach (BezGruppeRecht _BezGruppeRecht in _BezGruppeRechts)
            {
                if (!_entityTable.Contains(_BezGruppeRecht)) _entityTable.Attach(_BezGruppeRecht);
                _entityTable.DeleteOnSubmit(_BezGruppeRecht);
                _BezGruppeRecht.EntityState = Entities.EntityState.Deleted;
            }
        }
        #endregion DML
    }
}
