// Stand-in for Microsoft SQL Server: its TDS endpoint, as System.Data.SqlClient talks to it.
// A small TDS 7.4 server on 127.0.0.1 (port: App.config "Port") that hands every statement to
// MariaDB (App.config "MariaDB", through MySqlConnector) and sends the rows back; the database is
// the client's Initial Catalog. Each MariaDB session runs with sql_mode MSSQL added, so [bracketed]
// names work. See TdsSession.cs for what is understood and the few dialect translations.
namespace SqlServer
{
    using System;
    using System.Configuration;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    static class Program
    {
        static int Main(string[] args)
        {
            int port = int.Parse(ConfigurationManager.AppSettings["Port"] ?? "14330");
            string mariaDb = ConfigurationManager.AppSettings["MariaDB"];

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:{0}, SQL goes to MariaDB", port);

            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                var thread = new Thread(() => new TdsSession(client, mariaDb).Run());
                thread.IsBackground = true;
                thread.Start();
            }
        }
    }
}
