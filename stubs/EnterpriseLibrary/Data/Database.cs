// Stand-in for Enterprise Library's Data Access Application Block: a named database over an ADO.NET provider.
namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    using System;
    using System.Data;
    using System.Data.Common;

    /// <summary>
    /// A database reached through an ADO.NET provider factory. Parameter names get the SQL Server '@' prefix.
    /// </summary>
    public class Database
    {
        #region Fields

        private readonly string _connectionString;
        private readonly DbProviderFactory _factory;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a database for the given connection string and provider factory.
        /// </summary>
        public Database(string connectionString, DbProviderFactory factory)
        {
            _connectionString = connectionString;
            _factory = factory;
        }

        #endregion

        #region Connections and commands

        /// <summary>
        /// Creates a new, closed connection to this database.
        /// </summary>
        public DbConnection CreateConnection()
        {
            DbConnection connection = _factory.CreateConnection();
            connection.ConnectionString = _connectionString;
            return connection;
        }

        /// <summary>
        /// Creates a command for a SQL text.
        /// </summary>
        public DbCommand GetSqlStringCommand(string query)
        {
            return CreateCommand(CommandType.Text, query);
        }

        /// <summary>
        /// Creates a command for a stored procedure.
        /// </summary>
        public DbCommand GetStoredProcCommand(string storedProcedureName)
        {
            return CreateCommand(CommandType.StoredProcedure, storedProcedureName);
        }

        private DbCommand CreateCommand(CommandType commandType, string commandText)
        {
            DbCommand command = _factory.CreateCommand();
            command.CommandType = commandType;
            command.CommandText = commandText;
            return command;
        }

        #endregion

        #region Parameters

        /// <summary>
        /// Adds the '@' prefix to a parameter name that lacks it.
        /// </summary>
        public string BuildParameterName(string name)
        {
            return name[0] == '@' ? name : "@" + name;
        }

        /// <summary>
        /// Adds an input parameter; a null value is sent as DBNull.
        /// </summary>
        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            AddParameter(command, name, dbType, 0, ParameterDirection.Input, value ?? DBNull.Value);
        }

        /// <summary>
        /// Adds an output parameter of the given size.
        /// </summary>
        public void AddOutParameter(DbCommand command, string name, DbType dbType, int size)
        {
            AddParameter(command, name, dbType, size, ParameterDirection.Output, DBNull.Value);
        }

        private void AddParameter(DbCommand command, string name, DbType dbType, int size, ParameterDirection direction, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = BuildParameterName(name);
            parameter.DbType = dbType;
            parameter.Size = size;
            parameter.Direction = direction;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Reads a parameter's value after the command ran.
        /// </summary>
        public object GetParameterValue(DbCommand command, string name)
        {
            return command.Parameters[BuildParameterName(name)].Value;
        }

        #endregion

        #region Execution

        /// <summary>
        /// Runs the command on a new connection that closes with the reader.
        /// </summary>
        public IDataReader ExecuteReader(DbCommand command)
        {
            command.Connection = CreateConnection();
            command.Connection.Open();
            try
            {
                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                command.Connection.Close();
                throw;
            }
        }

        /// <summary>
        /// Runs the command on a new connection and returns the first column of the first row.
        /// </summary>
        public object ExecuteScalar(DbCommand command)
        {
            using (DbConnection connection = CreateConnection())
            {
                connection.Open();
                command.Connection = connection;
                return command.ExecuteScalar();
            }
        }

        #endregion
    }
}
