/*
 * Gives each repository instance its own lazily created data context and the entity table taken
 * from it, and writes everything queued on that context in one SubmitChanges call.
 */
using ElmeRia.DataAccess;

namespace ElmeRia.DataAccess
{
    public abstract class RepositoryBase<TEntityTable> where TEntityTable : class
    {
        private SculptureModelDataContext _innerDataContext = null;

        protected SculptureModelDataContext DataContext
        {
            get
            {
                // Created once and reused, so all reads and queued changes on this instance share
                // one context; changes staged on another instance are not committed here.
                if (_innerDataContext == null)
                    _innerDataContext = new SculptureModelDataContext();

                return _innerDataContext;
            }
        }

        private System.Data.Linq.Table<TEntityTable> _innerEntityTable;

        protected System.Data.Linq.Table<TEntityTable> EntityTable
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
