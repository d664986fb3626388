/*
 * Decides whether a table is valid by running a ColumnValidator over each of its columns; the
 * table passes only if every column passes.
 */
using Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base;

namespace Microsoft.Practices.RepositoryFactory.CustomPages.Validators
{
    internal class TableValidator : IValidator
    {
        private Table table;

        public Table Table
        {
            get { return this.table; }
            set { this.table = value; }
        }

        public TableValidator(Table table)
        {
            this.table = table;
        }

        public bool IsValid()
        {
            bool result = true;

            foreach (Column column in table.Columns)
            {
                if (!new ColumnValidator(column).IsValid())
                {
                    result = false;
                    // Stopping at the first failing column skips the rest, since one failure
                    // already decides the result; a table with no columns counts as valid.
                    break;
                }
            }

            return result;
        }
    }
}
