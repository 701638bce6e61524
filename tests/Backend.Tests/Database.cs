using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

namespace Backend.Tests
{
    /// <summary>
    /// The test databases: each on MariaDB behind the SQL Server stand-in (stubs/SqlServer, 127.0.0.1:14330),
    /// reached with System.Data.SqlClient. MariaDB must run (.ci/run starts it); the stand-in is started
    /// here when nothing listens on its port (built with the tests: stubs/SqlServer/bin/Debug/SqlServer.exe).
    /// </summary>
    static class Database
    {
        public const int Port = 14330;
        static readonly object s_lock = new object();
        static bool s_ready;

        /// <summary>SqlClient connection string for a database of the stand-in ("" = none chosen).</summary>
        public static string ConnectionString(string database)
        {
            return "Data Source=127.0.0.1," + Port + ";Initial Catalog=" + database + ";User ID=backend;Password=backend";
        }

        /// <summary>A new empty database; gives its connection string.</summary>
        public static string CreateEmpty()
        {
            EnsureServer();
            string name = "bt_" + Guid.NewGuid().ToString("N").Substring(0, 12);
            Execute(ConnectionString(""), "CREATE DATABASE [" + name + "]");
            return ConnectionString(name);
        }

        /// <summary>A new database with the updater's scripts (SentinelUpdater: 1.0.sql, ...) applied; gives its connection string.</summary>
        public static string CreateFresh()
        {
            string connectionString = CreateEmpty();
            var scripts = Directory.GetFiles(ScriptFolder, "*.sql")
                .Select(f => new { File = f, Version = TryVersion(Path.GetFileNameWithoutExtension(f)) })
                .Where(s => s.Version != null).OrderBy(s => s.Version).Select(s => s.File);
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                new SentinelUpdater.SqlRunner(scripts).Execute(connection.CreateCommand());
            }
            return connectionString;
        }

        /// <summary>Where the built updater and its scripts are.</summary>
        public static string ScriptFolder
        {
            get { return Path.GetDirectoryName(Programs.Exe("SentinelUpdater", "SentinelUpdater.exe")); }
        }

        public static object Scalar(string connectionString, string sql)
        {
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = sql;
                return command.ExecuteScalar();
            }
        }

        public static int Execute(string connectionString, string sql)
        {
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = sql;
                return command.ExecuteNonQuery();
            }
        }

        static Version TryVersion(string text)
        {
            Version version;
            return Version.TryParse(text, out version) ? version : null;
        }

        static void EnsureServer()
        {
            lock (s_lock)
            {
                if (s_ready || Listening())
                {
                    s_ready = true;
                    return;
                }
                // it keeps running after the tests, like the one .ci/run starts
                string log = Path.Combine(Path.GetTempPath(), "sqlserver-standin.log");
                Process.Start(new ProcessStartInfo("/bin/sh", "-c \"exec mono '" + Programs.Exe(Path.Combine("stubs", "SqlServer"), "SqlServer.exe")
                    + "' < /dev/null >> '" + log + "' 2>&1\"")
                {
                    UseShellExecute = false,
                });
                for (int i = 0; i < 100 && !Listening(); i++)
                    Thread.Sleep(200);
                s_ready = true;
            }
        }

        static bool Listening()
        {
            try
            {
                using (var client = new TcpClient())
                {
                    client.Connect("127.0.0.1", Port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
