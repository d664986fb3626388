using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.Practices.EnterpriseLibrary.Data;
using MySqlConnector;
using Sculpture.Tests.SqlServer;

namespace Sculpture.Tests.Daab
{
    /// <summary>
    /// The Northwind database of the DAAB samples on the SQL Server stand-in: the schema and procedures that ship
    /// with Debugging, Norderio.Sculpture.DAAB.Repository and the DaabRepository example, loaded once per fixture.
    /// </summary>
    internal static class Northwind
    {
        private static readonly string[] Scripts = new string[]
        {
            "Debugging/sql/northwind.sql",
            "Norderio.Sculpture.DAAB.Repository/sql/procedures.sql",
            "examples/DaabRepository/procedures.sql"
        };

        private static SqlServerFixture _loaded;

        /// <summary>
        /// Loads the scripts into the fixture's database (the first time) and returns a Database on the stand-in.
        /// </summary>
        public static Database Open(SqlServerFixture fixture)
        {
            lock (Scripts)
            {
                if (_loaded != fixture)
                {
                    using (MySqlConnection connection = new MySqlConnection(fixture.MariaDbConnectionString + ";Allow User Variables=true"))
                    {
                        connection.Open();
                        foreach (string script in Scripts)
                        {
                            string text = File.ReadAllText(Path.Combine(Root(), script));
                            new MySqlCommand(text.Replace("DELIMITER //", "").Replace("DELIMITER ;", "").Replace("//", ";"), connection).ExecuteNonQuery();
                        }
                    }
                    _loaded = fixture;
                }
            }
            return new Database(fixture.ConnectionString, SqlClientFactory.Instance);
        }

        /// <summary>
        /// Runs a statement on a connection of its own, as another user of the database would.
        /// </summary>
        public static void Execute(SqlServerFixture fixture, string sql, params object[] values)
        {
            using (SqlConnection connection = new SqlConnection(fixture.ConnectionString))
            {
                connection.Open();
                SqlCommand command = new SqlCommand(sql, connection);
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                command.ExecuteNonQuery();
            }
        }

        private static string Root([CallerFilePath] string path = "")
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path), "..", ".."));
        }
    }
}
