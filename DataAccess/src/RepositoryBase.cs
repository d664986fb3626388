/*
 * Creates one data context per repository instance, plus its table for the entity type, only when
 * first used. Derived repositories queue inserts, updates and deletes on that table, and nothing
 * is written to the database until CommitChanges submits them.
 */
using System.Data.Linq;
using Entities;

namespace DataAccess
{
    /// <summary>
    /// Basisklasse für jede Repository
    /// </summary>
    public abstract class RepositoryBase<TEntityTable> where TEntityTable : class
    {
        private Table<TEntityTable> _innerEntityTable;

        private SculptureModelDataContext _innerDataContext = null;
        protected SculptureModelDataContext DataContext
        {
            get
            {
                if (_innerDataContext == null)
                    _innerDataContext = new SculptureModelDataContext();
                return _innerDataContext;
            }
        }        

        /// <summary>
        /// Taken from the same context as DataContext, so the changes queued on this table are the
        /// ones SubmitChanges sends.
        /// </summary>
        protected Table<TEntityTable> _entityTable
        {
            get
            {
                if (_innerEntityTable == null)
                    _innerEntityTable = DataContext.GetTable<TEntityTable>();
                return _innerEntityTable;
            }
        }

        public void CommitChanges()
        {
            DataContext.SubmitChanges();
        }
    }
}
