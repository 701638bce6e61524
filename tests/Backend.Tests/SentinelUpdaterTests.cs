/*
 * Runs SentinelUpdater.exe as a separate process against test databases and checks its exit code,
 * its output text and the tables it leaves. The cases are an empty database upgraded with the
 * scripts beside the exe, a -p folder holding an older script, a newer one and a file whose name
 * is not a version, a script whose SQL fails, and a call without -cs.
 */
using System.IO;
using Xunit;

namespace Backend.Tests
{
    /// <summary>SentinelUpdater.exe -cs "..." [-p folder] on databases of the SQL Server stand-in.</summary>
    public class SentinelUpdaterTests
    {
        /// <summary>
        /// The exe path is resolved once and shared by all tests.
        /// </summary>
        static readonly string Exe = Programs.Exe("SentinelUpdater", "SentinelUpdater.exe");

        static int Run(string arguments, out string output)
        {
            return Programs.Run(Exe, arguments, out output);
        }

        [Fact]
        public void EmptyDatabaseGetsScriptsBesideTheExeThenNothingIsLeftToRun()
        {
            string db = Database.CreateEmpty();
            string output;

            // no DB_InfoSet yet: the version can't be read (VersionError), 1.0.sql still runs
            Assert.Equal(4, Run("-cs \"" + db + "\"", out output));
            Assert.Contains("DB updated successfully", output);
            // The first script both creates DB_InfoSet and records version 1.0 in it.
            Assert.Equal("1.0", Database.Scalar(db, "SELECT [DB_VERSION] FROM [DB_InfoSet] ORDER BY [ID] LIMIT 1"));
            Assert.Equal(0L, Database.Scalar(db, "SELECT COUNT(*) FROM [PubQueue]"));
            // The row count is saved so the second run can be shown to add no version row.
            object versions = Database.Scalar(db, "SELECT COUNT(*) FROM [DB_InfoSet]");

            // the version is read back: no newer script, nothing runs
            Assert.Equal(0, Run("-cs \"" + db + "\"", out output));
            Assert.Contains("DB is already up to date", output);
            Assert.Equal(versions, Database.Scalar(db, "SELECT COUNT(*) FROM [DB_InfoSet]"));
        }

        [Fact]
        public void OnlyNewerScriptRuns()
        {
            string db = Database.CreateFresh();
            string folder = Programs.TempFolder();
            // The test expects this script to be skipped, with only the higher-numbered 99.1.sql
            // running.
            File.Copy(Path.Combine(Database.ScriptFolder, "1.0.sql"), Path.Combine(folder, "1.0.sql"));
            File.WriteAllText(Path.Combine(folder, "99.1.sql"),
                "CREATE TABLE [Added] ([ID] INT)\nGO\nINSERT INTO [DB_InfoSet] ([DB_VERSION]) VALUES ('99.1')\nGO\n");
            // A .sql file whose name is not a version; the run is still expected to end with exit
            // code 0.
            File.WriteAllText(Path.Combine(folder, "notes.sql"), "not a version");

            string output;
            Assert.Equal(0, Run("-cs \"" + db + "\" -p \"" + folder + "\"", out output));
            Assert.Equal("99.1", Database.Scalar(db, "SELECT [DB_VERSION] FROM [DB_InfoSet] ORDER BY [ID] DESC LIMIT 1"));
            // Counting rows succeeds only if the newer script created the table.
            Assert.Equal(0L, Database.Scalar(db, "SELECT COUNT(*) FROM [Added]"));
        }

        [Fact]
        public void ScriptWithSqlErrorGivesExecutingError()
        {
            string db = Database.CreateFresh();
            string folder = Programs.TempFolder();
            File.WriteAllText(Path.Combine(folder, "99.1.sql"), "SELECT [X] FROM [NoSuchTable]\nGO\n");

            string output;
            // Exit code 2 is expected, with the database's own error text in the output.
            Assert.Equal(2, Run("-cs \"" + db + "\" -p \"" + folder + "\"", out output));
            Assert.Contains("NoSuchTable' doesn't exist", output);
        }

        [Fact]
        public void MissingConnectionStringGivesSyntaxError()
        {
            string output;
            // With no -cs argument the updater is expected to exit with 5 and print its syntax
            // message.
            Assert.Equal(5, Run("-p \"" + Programs.TempFolder() + "\"", out output));
            Assert.Contains("Sytax error!", output);
        }
    }
}
