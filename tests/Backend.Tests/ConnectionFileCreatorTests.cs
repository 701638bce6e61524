/*
 * Runs the connection-file creator as a separate process and checks what it leaves on disk. The
 * first test passes every option, reads the written XML back through XmlSerializer into
 * ObnoLioConnections and compares each field. The second passes the help switch with no output
 * path and checks the usage text, the error message and that no file was written.
 */
using System.IO;
using System.Xml.Serialization;
using ObnoLio.Batch;
using Xunit;

namespace Backend.Tests
{
    public class ConnectionFileCreatorTests
    {
        static readonly string Exe = Programs.Exe("ObnoLio.ConnectionFileCreator", "ObnoLio.ConnectionFileCreator.exe");

        [Fact]
        public void WritesConnectionsFileThatReadsBack()
        {
            string dir = Programs.TempFolder();
            string path = Path.Combine(dir, "conns.xml");
            // The name is given with "-n" among "/" switches, and the assertion below expects it
            // in the file, so both prefixes are accepted. The port goes in as text and comes back
            // as the string "757".
            Programs.Run(Exe, $"/o \"{path}\" -n Name /s host /p 757 /f S.svc /v Box /u me /w secret", out _);

            ObnoLioConnections connections;
            using (var reader = new StreamReader(path))
                connections = (ObnoLioConnections)new XmlSerializer(typeof(ObnoLioConnections)).Deserialize(reader);
            var details = Assert.Single(connections.ObnolioDetailsList);
            Assert.Equal(("Name", "host", "757", "S.svc", "Box", "me"),
                (details.Name, details.ServerAddress, details.Port, details.ServiceFileName, details.CacheWebsiteFolder, details.UserName));
            // The password is kept only in encrypted form. Password gives the plain value back
            // from it, and the raw file text must not contain the plain value anywhere.
            Assert.NotEqual("secret", details.PasswordEncrypted);
            Assert.Equal("secret", details.Password);
            Assert.DoesNotContain("secret", File.ReadAllText(path));
        }

        [Fact]
        public void HelpPrintsUsageAndMissingPathWritesNothing()
        {
            string dir = Programs.TempFolder();
            // No "/o" path is given, so the program must print usage and the error and write
            // nothing into the folder that is checked next.
            Programs.Run(Exe, "/? /n Name", out string output, dir);
            Assert.Contains("USAGE:", output);
            Assert.Contains("ObnoLio Connections file path not specified", output);
            Assert.Empty(Directory.GetFiles(dir));
        }
    }
}
