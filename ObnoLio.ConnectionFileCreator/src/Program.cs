/*
 * Builds one connection from command-line switches and writes it as XML to the path given by /o.
 * Main reads each switch, substitutes a default for every connection value left out, logs the
 * values at debug level with the password masked, and optionally prints usage. Without /o it logs
 * an error and writes nothing. Any exception while writing or serializing is caught and logged
 * with its inner exception's message, so the failure never escapes Main.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using log4net;

using ObnoLio.Batch;

namespace ObnoLio.ConnectionFileCreator
{
    /// <summary>
    /// Builds one ObnoLio connection from the command-line switches and serializes it as XML to
    /// the path given by /o.
    /// </summary>
    class Program
    {
        /// <summary>
        /// The logger is named after the declaring type, found through reflection on the running
        /// method, so it resolves to Program.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        static void Main(string[] args)
        {
            Arguments arguments = new Arguments(args);

            string obnoLioConnectionsPath = arguments.Single("o");
            // Each default below applies only when Single returns null. The output path has no
            // default, because Main checks it for null further down.
            string obnoLioName = arguments.Single("n") ?? "My ObnoLio";
            string obnoLioServerAddress = arguments.Single("s") ?? "localhost";
            string obnoLioPort = arguments.Single("p") ?? "756";
            string obnoLioServiceFileName = arguments.Single("f") ?? "ObnoLioService.svc";
            string obnoLioCacheVirtualDirectory = arguments.Single("v") ?? "ObnoLioBox";
            string username = arguments.Single("u") ?? "obnolio";
            string password = arguments.Single("w") ?? "obnolio";
            // Only /? is read as a flag; every other switch is read as a value.
            bool help = arguments.IsTrue("?");

            if (log.IsDebugEnabled)
            {
                log.Debug("ObnoLio.ConnectionFileCreator.exe started");
                log.Debug(string.Format("ObnoLio Connections file path : {0}", obnoLioConnectionsPath ?? "unspecified"));
                log.Debug(string.Format("ObnoLio Name: {0}", obnoLioName ?? "unspecified"));
                log.Debug(string.Format("ObnoLio Server Address: {0}", obnoLioServerAddress ?? "unspecified"));
                log.Debug(string.Format("ObnoLio Port: {0}", obnoLioPort ?? "unspecified"));
                log.Debug(string.Format("ObnoLio Service File Name: {0}", obnoLioServiceFileName ?? "unspecified"));
                log.Debug(string.Format("ObnoLio Cache Virtual Directory: {0}", obnoLioCacheVirtualDirectory ?? "unspecified"));
                log.Debug(string.Format("Username: {0}", username ?? "unspecified"));
                // Only whether a password is set is logged, never its text.
                log.Debug(string.Format("Password: {0}", password == null ? "unspecified" : "********"));
            }

            // Write help if required
            if (help)
            {
                // Printing usage does not end the run: if /o is also given, the file is still
                // written.
                WriteUsage();
            }

            // Checked after the help output, so /? without /o prints usage and then logs this
            // error.
            if (obnoLioConnectionsPath == null)
            {
                if (log.IsErrorEnabled)
                    log.Error("ObnoLio Connections file path not specified");
                return;
            }

            // The port is passed on as the raw switch text; nothing here checks that it is
            // numeric.
            ObnoLioDetails newConnection = new ObnoLioDetails(obnoLioName, obnoLioServerAddress, obnoLioPort,
                obnoLioServiceFileName, obnoLioCacheVirtualDirectory, username, password, false);

            // The collection always holds exactly this one connection, so the written file
            // describes a single connection.
            List<ObnoLioDetails> newConnectionsList = new List<ObnoLioDetails>();
            newConnectionsList.Add(newConnection);
            ObnoLioConnections connections = new ObnoLioConnections(newConnectionsList);

            // write the objcet to XML
            try
            {
                if (log.IsDebugEnabled)
                    log.Debug("Serializing connections object");

                // This constructor overwrites an existing file at the path instead of appending to
                // it, so earlier connections there are lost.
                StreamWriter streamWriter = new StreamWriter(obnoLioConnectionsPath);

                XmlSerializer serializer = new XmlSerializer(typeof(ObnoLioConnections));

                serializer.Serialize(streamWriter, connections);

                if (log.IsDebugEnabled)
                    log.Debug("Connections object serialized");

                streamWriter.Close();
            }
            catch (Exception e)
            {
                // XmlSerializer usually wraps the underlying cause in an outer exception, so the
                // inner message is often the informative one. It is reported as "none" when there
                // is no inner exception.
                Exception innerException = e.InnerException;

                string innerExceptionMessage = "none";

                if (innerException != null)
                    innerExceptionMessage = innerException.Message;

                if (log.IsErrorEnabled)
                    log.Error(string.Format("Serialization failed with exception {0} (Inner Exception: {1})", e.Message ?? "none", innerExceptionMessage));
            }
        }

        /// <summary>
        /// Prints the switches and their defaults to the console. The default texts repeat the
        /// literals in Main, so a changed default must be edited in both places.
        /// </summary>
        private static void WriteUsage()
        {
            System.Console.WriteLine("USAGE:");
            System.Console.WriteLine("ObnoLio.ConnectionFileCreator /?  /o [obnoLioConnectionsPath] /n [obnoLioName] /s [obnoLioServerAddress]");
            System.Console.WriteLine("/p [obnoLioPort] /f [obnoLioServiceFileName] /v [obnoLioCacheVirtualDirectory] /u [username] /w [password]");

            System.Console.WriteLine();
            System.Console.WriteLine("where");
            System.Console.WriteLine("obnoLioConnectionsPath           Path to connections file to be written");
            System.Console.WriteLine("obnoLioName                      Name of ObnoLio (default: My ObnoLio)");
            System.Console.WriteLine("obnoLioServerAddress             ObnoLio server address (default: localhost)");
            System.Console.WriteLine("obnoLioPort                      ObnoLio server port (default: 756)");
            System.Console.WriteLine("obnoLioServiceFileName           ObnoLio service file name (default: ObnoLioService.svc )");
            System.Console.WriteLine("obnoLioCacheVirtualDirectory     ObnoLio cache virtual directory (default: ObnoLioBox )");
            System.Console.WriteLine("username                            username (default: obnolio)");
            System.Console.WriteLine("password                            password (default: obnolio)");

            System.Console.WriteLine();
            System.Console.WriteLine("Options:");
            System.Console.WriteLine("/?           Display this help message");
        }
    }
}
