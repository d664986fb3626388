/*
 * Checks a table by running a ColumnValidator over each of its columns and reporting it invalid
 * once any column fails.
 */
using Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base;

namespace Microsoft.Practices.RepositoryFactory.CustomPages.Validators
{
    class TableValidator : IValidator
    {
        private Table table;

        public Table Table
        {
            get { return table; }
            set { table = value; }
        }

        public TableValidator(Table table)
        {
            this.table = table;
        }

        #region IValidator Members

        public bool IsValid()
        {
            bool foo = true;
            // A table with no columns counts as valid, and the loop breaks at the first failing
            // column, so later columns are never checked.
            foreach (Column col in table.Columns)
            {
                ColumnValidator myCol = new ColumnValidator(col);
                if (!myCol.IsValid())
                {
                    foo = false;
                    break;
                }
            }
            return foo;
        }

        #endregion
    }
}
