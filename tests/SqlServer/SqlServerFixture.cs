/*
 * The constructor gives the xunit collection "SqlServer" one shared setup. It initializes a new
 * MariaDB data folder, starts the server on a free loopback port and retries until a connection
 * can create database dbo. It then starts SqlServerStandIn.Server over that database and publishes
 * both connection strings. Dispose stops SqlServerStandIn.Server, kills MariaDB and deletes the
 * folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MySqlConnector;
using Xunit;

namespace Sculpture.Tests.SqlServer
{
    /// <summary>
    /// The tests that need SQL Server: [Collection("SqlServer")] on a test class gives it the shared fixture.
    /// </summary>
    [CollectionDefinition("SqlServer")]
    public class SqlServerCollection : ICollectionFixture<SqlServerFixture>
    {
    }

    /// <summary>
    /// Starts a private MariaDB server (a new data folder under the temp folder, loopback only) and the SQL Server
    /// stand-in in front of it; stops both at the end. Tables of schema "dbo" live in the MariaDB database dbo.
    /// </summary>
    public class SqlServerFixture : IDisposable
    {
        #region Fields
        private readonly string _folder;
        private readonly Process _mariaDb;
        private readonly SqlServerStandIn.Server _standIn;
        #endregion

        #region Constructors
        public SqlServerFixture()
        {
            // Eight hex digits of a new Guid name the folder, so separate runs get separate
            // folders.
            _folder = Path.Combine(Path.GetTempPath(), "sculpture-mariadb-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(_folder);
            // --no-defaults makes both programs ignore system option files, so only these options
            // apply. The same options go to the install step and to the server.
            string options = "--no-defaults --datadir=\"" + Path.Combine(_folder, "data") + "\" --innodb-log-file-size=4M --innodb-buffer-pool-size=32M --user=" + Environment.UserName;
            using (Process install = Start(Find("mariadb-install-db", "mysql_install_db"), options + " --skip-test-db --auth-root-authentication-method=normal"))
            {
                // Standard output is redirected, so it is drained before waiting. Otherwise a full
                // pipe could block the installer and WaitForExit would never return.
                install.StandardOutput.ReadToEnd();
                install.WaitForExit();
            }
            int port = FreePort();
            _mariaDb = Start(Find("mariadbd", "mysqld"), options + " --socket=\"" + Path.Combine(_folder, "sock") + "\" --port=" + port
                + " --bind-address=127.0.0.1 --skip-grant-tables --log-error=\"" + Path.Combine(_folder, "error.log") + "\"");
            MariaDbConnectionString = "Server=127.0.0.1;Port=" + port + ";User ID=root;Database=dbo";
            // Makes up to 301 attempts 100 ms apart, about 30 seconds. It gives up at once if the
            // server process has exited, rethrowing the last connection error.
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    // No database is named because dbo does not exist yet, and with pooling off
                    // the connection is really closed on dispose.
                    using (MySqlConnection connection = new MySqlConnection("Server=127.0.0.1;Port=" + port + ";User ID=root;Pooling=false"))
                    {
                        connection.Open();
                        new MySqlCommand("CREATE DATABASE IF NOT EXISTS dbo", connection).ExecuteNonQuery();
                    }
                    break;
                }
                catch (MySqlException)
                {
                    if (attempt == 300 || _mariaDb.HasExited)
                    {
                        throw;
                    }
                    Thread.Sleep(100);
                }
            }
            _standIn = new SqlServerStandIn.Server(0, MariaDbConnectionString);
            _standIn.Start();
            // Built only after Start, because the port comes from the running server's Port.
            ConnectionString = "Data Source=127.0.0.1," + _standIn.Port + ";Initial Catalog=Sculpture;User ID=sa;Password=stand-in";
        }
        #endregion

        #region Properties
        /// <summary>SqlClient connection string of the stand-in (also what LINQ to SQL's DataContext takes).</summary>
        public string ConnectionString { get; private set; }

        /// <summary>MySqlConnector connection string of the MariaDB server behind it (database dbo).</summary>
        public string MariaDbConnectionString { get; private set; }
        #endregion

        #region Methods
        /// <summary>Runs a script in MariaDB's dialect (statements separated by ';') in database dbo.</summary>
        public void RunScript(string script)
        {
            using (MySqlConnection connection = new MySqlConnection(MariaDbConnectionString))
            {
                connection.Open();
                new MySqlCommand(script, connection).ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            // The front server stops before MariaDB is killed, and the wait for exit comes before
            // the delete so the server no longer holds files in the folder.
            _standIn.Stop();
            _mariaDb.Kill();
            _mariaDb.WaitForExit();
            Directory.Delete(_folder, true);
        }

        private static Process Start(string program, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = false;
            return Process.Start(start);
        }

        /// <summary>
        /// Each name is tried in all four folders before the next name, so with both installed, the
        /// first name given, such as mariadbd, wins.
        /// </summary>
        private static string Find(params string[] names)
        {
            foreach (string name in names)
            {
                foreach (string folder in new string[] { "/usr/sbin", "/usr/bin", "/usr/local/sbin", "/usr/local/bin" })
                {
                    if (File.Exists(Path.Combine(folder, name)))
                    {
                        return Path.Combine(folder, name);
                    }
                }
            }
            throw new FileNotFoundException("MariaDB is not installed (apt-get install mariadb-server).", names[0]);
        }

        private static int FreePort()
        {
            // Port 0 lets the system choose a free loopback port, which is read back and released
            // so that mariadbd can bind it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
        #endregion
    }
}
