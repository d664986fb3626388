// Stand-in for the Repository Factory's schema discovery objects: a discovered table, view and column.
using System.Collections.Generic;

namespace Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base
{
    public class Table
    {
        private string _fullName;
        private List<Column> _columns = new List<Column>();

        public string FullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }

        public List<Column> Columns
        {
            get { return _columns; }
        }
    }

    public class View
    {
        private string _fullName;

        public string FullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }
    }

    public class Column
    {
        private DbDataType _dbDataType = new DbDataType();

        public DbDataType DbDataType
        {
            get { return _dbDataType; }
        }
    }

    /// <summary>
    /// The column type as the database provider names it.
    /// </summary>
    public class DbDataType
    {
        private DatabaseType _providerType;

        public DatabaseType ProviderType
        {
            get { return _providerType; }
            set { _providerType = value; }
        }
    }
}

namespace Microsoft.Practices.RepositoryFactory.CodeGeneration.ObjectModel.Mappings
{
    /// <summary>
    /// Maps a table operation onto a stored procedure.
    /// </summary>
    public class TableStoredProcedureMapping
    {
    }
}
