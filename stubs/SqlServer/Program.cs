// Stand-in for SQL Server: the program that listens for TDS on 127.0.0.1 and hands each statement on to MariaDB.
namespace SqlServerStandIn
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    /// <summary>
    /// Listens for SqlClient connections on 127.0.0.1 and serves each one on its own thread through a
    /// MariaDB connection of its own.
    /// </summary>
    public class Server
    {
        #region Fields
        private readonly TcpListener _listener;
        private readonly string _mariaDbConnectionString;
        #endregion

        #region Constructors
        /// <summary>Creates a stand-in that will listen on the given port (0 for any free one).</summary>
        /// <param name="port">TCP port on 127.0.0.1.</param>
        /// <param name="mariaDbConnectionString">MySqlConnector connection string of the MariaDB server.</param>
        public Server(int port, string mariaDbConnectionString)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _mariaDbConnectionString = mariaDbConnectionString;
        }
        #endregion

        #region Properties
        /// <summary>The port the stand-in listens on.</summary>
        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }
        #endregion

        #region Methods
        /// <summary>Starts listening; connections are accepted on a background thread.</summary>
        public void Start()
        {
            _listener.Start();
            Thread accept = new Thread(Accept);
            accept.IsBackground = true;
            accept.Start();
        }

        /// <summary>Stops listening.</summary>
        public void Stop()
        {
            _listener.Stop();
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                Thread session = new Thread(new TdsSession(client, _mariaDbConnectionString).Run);
                session.IsBackground = true;
                session.Start();
            }
        }

        /// <summary>Usage: SqlServerStandIn.exe port "MariaDB connection string".</summary>
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: SqlServerStandIn.exe <port> \"<MariaDB connection string>\"");
                return 1;
            }
            Server server = new Server(int.Parse(args[0]), args[1]);
            server.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1,{0}", server.Port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
        #endregion
    }
}
