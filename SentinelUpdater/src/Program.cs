/*
 * Applies versioned SQL update scripts to a SQL Server database from the command line and returns
 * a ReturnMessage value as the exit code. Main reads switch/value pairs and uses the executable's
 * folder when no script folder is given. It then either reads the latest DB_VERSION from
 * DB_InfoSet and has FindUpdateScripts pick every file whose name is a version above it, or takes
 * the one script named with -u. The chosen file paths go to SqlRunner, which runs them over a
 * single opened connection. The static LastError carries failure text from both helpers back to
 * Main, which checks it after the search.
 */
namespace SentinelUpdater
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Return messages definition
    /// </summary>
    enum ReturnMessage
    {
        /// <summary>
        /// No error occurred
        /// </summary>
        NoError = 0,

        /// <summary>
        /// Invalid input connection string
        /// </summary>
        InvalidConString = 1,

        /// <summary>
        /// General sql executing error
        /// </summary>
        ExecutingError = 2,

        /// <summary>
        /// Input path invalid or does not exists
        /// </summary>
        UpdateFileNotFound = 3,

        /// <summary>
        /// Cannot retrive DB version from system table
        /// </summary>
        VersionError = 4,

        /// <summary>
        /// Missing command line params or wrong syntax used
        /// </summary>
        SyntaxError = 5,

        /// <summary>
        /// Unexpected exception occurred
        /// </summary>
        UnknownError = 6
    }

    /// <summary>
    /// Executable
    /// </summary>
    class Program
    {
        /// <summary>
        /// Gets and sets last exception message
        /// </summary>
        static string LastError { get; set; }

        // ReSharper disable FunctionComplexityOverflow

        /// <summary>
        /// Executable main method
        /// </summary>
        /// <param name="args">stdin params</param>
        /// <returns>return code as described in <see cref="ReturnMessage"/></returns>
        static int Main(string[] args)
        {
            // Stays NoError unless the version lookup fails, and the normal success path returns
            // it at the end, so a failed lookup still exits with VersionError even when scripts
            // then ran.
            var ret = ReturnMessage.NoError;

            try
            {
                ConsoleCopyright();

                var syntaxErrors = false;
                string conStr = null, path = null, newScript = string.Empty;

                // manage command line input params
                if (args.Length >= 2)
                {
                    // Arguments are read as pairs, so the index steps by two and each switch takes
                    // the next argument as its value. An unknown switch only sets a flag, which is
                    // checked after the path test.
                    for (var i = 0; i < args.Length; i += 2)
                    {
                        switch (args[i])
                        {
                            case "-cs":
                                conStr = args[i + 1];
                                break;
                            case "-p":
                                path = args[i + 1];
                                break;
                            // -u names one script file that is run as given, skipping the version
                            // lookup and the folder search.
                            case "-u":
                                newScript = args[i + 1];
                                break;
                            case "-h":
                            case "-?":
                                // Prints help but does not stop, so parsing and the later checks
                                // still run.
                                ConsoleSyntax();
                                break;
                            default:
                                syntaxErrors = true;
                                break;
                        }
                    }
                }
                else
                {
                    // Fewer than two arguments, none included, shows help and exits with NoError
                    // rather than SyntaxError.
                    ConsoleSyntax();
                    return (int)ReturnMessage.NoError;
                }

                // if path isn't inputted - try to get local path or try to use inputted path
                if (string.IsNullOrWhiteSpace(path))
                    path = Path.GetDirectoryName(Assembly.GetAssembly(typeof(Program)).Location);
                else
                {
                    try
                    {
                        // A missing folder is turned into an exception so it shares the catch
                        // below with an invalid path string rejected by DirectoryInfo. Both give
                        // UpdateFileNotFound.
                        if (!(new DirectoryInfo(path).Exists))
                            throw new Exception(string.Format("{0} path doesn't exists", path));
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(
                            string.Format(
                                "Error:{0}Exception details:{0}{1}",
                                Environment.NewLine,
                                ex.Message));

                        return (int)ReturnMessage.UpdateFileNotFound;
                    }
                }

                // check syntax
                if (syntaxErrors || string.IsNullOrWhiteSpace(conStr))
                {
                    // Reached when a switch was unknown or -cs was absent or blank. The folder is
                    // checked first, so a bad folder reports UpdateFileNotFound even when there is
                    // also a syntax error.
                    Console.WriteLine("Sytax error!");
                    ConsoleSyntax();

                    return (int)ReturnMessage.SyntaxError;
                }

                var scripts = new List<string>();

                // check if new script is inputted
                if (string.IsNullOrEmpty(newScript))
                {
                    Console.Out.WriteLine(string.Empty);

                    // get actual DB version
                    string curVersion;
                    // On failure the helper sets curVersion to "0.0" and sets LastError, and the
                    // search still runs. With a readable folder, every versioned script above 0.0
                    // is picked and run, while ret keeps VersionError.
                    if (!GetCurrentVersion(conStr, out curVersion))
                    {
                        Console.WriteLine(
                            string.Format(
                                "Error:{0}Exception details:{0}{1}",
                                Environment.NewLine,
                                LastError));

                        ret = ReturnMessage.VersionError;
                    }

                    // find scripts to update
                    scripts = FindUpdateScripts(path, curVersion);
                    // An empty list covers both "nothing newer than the DB" and "bad version or
                    // folder". Only a failure sets LastError, so an empty list without it means
                    // the DB is already up to date.
                    if (scripts.Count == 0 && LastError == null)
                    {
                        Console.WriteLine("DB is already up to date");

                        return (int)ret;
                    }

                    // Reached only with LastError set, either by the version lookup or by the
                    // parsing in FindUpdateScripts, and the most recently set message is shown.
                    if (scripts.Count == 0)
                    {
                        Console.WriteLine(
                            string.Format(
                                "Error:{0}Exception details:{0}{1}",
                                Environment.NewLine,
                                LastError));

                        return (int)ReturnMessage.UpdateFileNotFound;
                    }
                }
                else
                    scripts.Add(newScript);

                try
                {
                    // The command is created here and handed to SqlRunner, so every batch of every
                    // script runs on this one open connection, in list order.
                    var conn = new SqlConnection(conStr);
                    var command = conn.CreateCommand();
                    conn.Open();
                    // The SqlRunner constructor reads all files before anything executes, so an
                    // unreadable script fails before any batch runs.
                    var runner = new SqlRunner(scripts);
                    runner.Execute(command);
                }
                catch (ArgumentException ex)
                {
                    // SqlConnection throws ArgumentException for a malformed connection string,
                    // and any ArgumentException from this block is reported as InvalidConString.
                    Console.WriteLine(
                            string.Format(
                                "Error:{0}Exception details:{0}{1}",
                                Environment.NewLine,
                                ex.Message));

                    return (int)ReturnMessage.InvalidConString;
                }
                catch (Exception ex)
                {
                    // Open failures and SQL errors from any batch end here. Batches that already
                    // ran are not rolled back by this code.
                    Console.WriteLine(
                            string.Format(
                                "Error:{0}Exception details:{0}{1}",
                                Environment.NewLine,
                                ex.Message));

                    return (int)ReturnMessage.ExecutingError;
                }

                Console.WriteLine("DB updated successfully");
            }
            catch (Exception ex)
            {
                // Anything thrown outside the inner handlers, argument parsing included, becomes
                // UnknownError.
                Console.WriteLine(
                    string.Format(
                        "Error:{0}Exception details:{0}{1}",
                        Environment.NewLine,
                        ex.Message));

                return (int)ReturnMessage.UnknownError;
            }

            return (int)ret;
        }

        // ReSharper restore FunctionComplexityOverflow
        /// <summary>
        /// Get db version from DB_InfoSet system table
        /// </summary>
        /// <param name="conStr">sql db connection string</param>
        /// <param name="curVersion">db version as string type</param>
        /// <returns>True if no error occurred</returns>
        static bool GetCurrentVersion(string conStr, out string curVersion)
        {
            var ret = false;
            curVersion = null;

            // Numbers the rows by ID, highest first, and keeps row 1, giving the DB_VERSION of the
            // row with the highest ID. Each {0} becomes a line break through the string.Format
            // below.
            const string comStr =
                @"SELECT [DB_VERSION]{0}"
              + @"FROM{0}"
              + @"({0}"
              + @"   SELECT [DB_VERSION], ROW_NUMBER() OVER(ORDER BY [ID] DESC) as 'ROW_N'{0}"
              + @"   FROM [DB_InfoSet]{0}"
              + @") x{0}"
              + @"WHERE x.ROW_N = 1{0}";

            var sql = string.Format(
                        comStr,
                        Environment.NewLine);

            using (var connection = new SqlConnection(conStr))
            {
                var command = connection.CreateCommand();
                command.CommandText = sql;

                try
                {
                    connection.Open();

                    // If the table is empty, Read returns false and GetString throws. The catch
                    // turns that into a false result with the fallback version.
                    using (var reader = command.ExecuteReader(System.Data.CommandBehavior.SingleRow))
                    {
                        reader.Read();
                        curVersion = reader.GetString(0);
                    }

                    ret = true;
                }
                catch (Exception ex)
                {
                    // The fallback "0.0" still parses as a Version in FindUpdateScripts, so the
                    // caller's search goes on and the message is kept in LastError.
                    curVersion = "0.0";
                    LastError = ex.Message;
                }
                finally
                {
                    connection.Close();
                }
            }

            return ret;
        }

        /// <summary>
        /// Find update scripts at specified <param name="path"></param>
        /// </summary>
        /// <param name="path">context dir for sql scripts</param>
        /// <param name="curVersion">current DB version as string type</param>
        /// <returns>Found scripts</returns>
        static List<string> FindUpdateScripts(string path, string curVersion)
        {
            Version ver;
            DirectoryInfo di;

            try
            {
                // Version needs two to four numeric parts, so "1.2" parses but a single number or
                // text throws. The catch records the message and returns an empty list, which Main
                // reads as a failure through LastError.
                ver = new Version(curVersion);
                di = new DirectoryInfo(path);
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return new List<string>();
            }

            var dict = new Dictionary<string, Version>();
            // Only the given folder itself is searched, not its subfolders.
            foreach (var fi in di.GetFiles(@"*.sql"))
            {
                try
                {
                    // Keys are full paths, so no key repeats. A file whose name is not a version,
                    // such as "init.sql" or "1.sql", throws in the Version constructor and is
                    // skipped by the empty catch.
                    dict.Add(
                         fi.FullName,
                         new Version(Path.GetFileNameWithoutExtension(fi.Name)));
                }
                catch
                {
                    // workaround
                }
            }

            // Versions compare part by part as numbers. With DB version 1.2 and files 1.2.sql,
            // 1.3.sql and 1.10.sql, the result is 1.3 then 1.10, and 1.2 is left out as not
            // greater. A file named 1.2.0.sql would count as newer, because a missing part
            // compares lower than zero.
            return (from x in dict
                   where x.Value > ver
                   orderby x.Value
                   select x.Key).ToList();
        }

        /// <summary>
        /// Console copyrights
        /// </summary>
        static void ConsoleCopyright()
        {
            // Called from Main, so the calling assembly is this executable and the banner shows
            // its four-part version.
            var execution = Assembly.GetCallingAssembly();
            var name = execution.GetName();

            Console.Out.WriteLine(
                            @"CENTRO SentinelUpdater {0}.{1}.{2}.{3}",
                            name.Version.Major,
                            name.Version.Minor,
                            name.Version.Build,
                            name.Version.Revision);
            Console.Out.WriteLine(@"Copyright by Pellenix Inc. All Rights Reserved");
            Console.Out.WriteLine(string.Empty);
        }

        /// <summary>
        /// Syntax console help
        /// </summary>
        static void ConsoleSyntax()
        {
            // The help text lists -cs, -p and the help switches; -u, which Main also accepts, is
            // not shown.
            Console.Out.WriteLine(@"Syntax:");
            Console.Out.WriteLine(@"	SentinelUpdater [-?|-h] -cs <Connetion String> [-p <SQL scripts path>]");
            Console.Out.WriteLine(@"	where:");
            Console.Out.WriteLine(@"	no parameters: display this help message");
            Console.Out.WriteLine(@"	-h|-?: display this help message");
            Console.Out.WriteLine(@"	-cs <Connetion String>: db connection string for update");
            Console.Out.WriteLine(@"	-p <SQL scripts path>: optional; folder that contains sql scripts");
            Console.Out.WriteLine(string.Empty);
            Console.Out.WriteLine(@"Usage example:");
            Console.Out.WriteLine(
                @"	> SentinelUpdater -cs ""Persist Security Info=False;Integrated Security=SSPI;database=northwind;server=mySQLServer""");
            Console.Out.WriteLine(string.Empty);
            Console.Out.WriteLine("Additional info:");
            // This matches FindUpdateScripts, which reads each file name as a Version with two to
            // four numeric parts.
            Console.Out.WriteLine(
                @"	- SQL script file should contains only version like '1.0' and extension .sql");
            Console.Out.WriteLine(
                @"	- if optinal parameters wasn't inputted program will try to retrieve SQL files from current directory");
            Console.Out.WriteLine(string.Empty);
        }
    }
}
