using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;
using System.Xml.Serialization;
using ObnoLio;
using ObnoLio.Batch;
using Xunit;

namespace Backend.Tests
{
    /// <summary>One ObnoLio service host (examples/ObnoLioServiceHost) on a free port, and a connections file for it written by ObnoLio.ConnectionFileCreator.</summary>
    public class ObnoLioServiceHostFixture : IDisposable
    {
        public readonly string Dir = Programs.TempFolder();
        public readonly string Connections;
        public readonly ObnoLioDetails Details;
        readonly Process host;

        /// <summary>
        /// The port is taken from the system and released before the host binds it.
        /// </summary>
        public ObnoLioServiceHostFixture()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            string hostDir = Path.Combine(Dir, "host");
            Directory.CreateDirectory(hostDir);
            // The built host is copied so rewriting its config leaves the build output untouched.
            foreach (string file in Directory.GetFiles(Path.Combine(Programs.Root, "examples", "ObnoLioServiceHost", "bin", "Debug")))
                File.Copy(file, Path.Combine(hostDir, Path.GetFileName(file)));
            string config = Path.Combine(hostDir, "ObnoLioServiceHost.exe.config");
            XDocument doc = XDocument.Load(config);
            foreach (XElement add in doc.Descendants("appSettings").Elements("add"))
                add.SetAttributeValue("value", (string)add.Attribute("key") == "BaseAddress" ? $"http://localhost:{port}/" : Path.Combine(Dir, "store"));
            doc.Save(config);

            host = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(hostDir, "ObnoLioServiceHost.exe")}\"")
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = hostDir,
            });
            string line;
            // The host is ready once it prints its Press Enter prompt. The loop also ends if its
            // output closes.
            while ((line = host.StandardOutput.ReadLine()) != null && !line.StartsWith("Press Enter")) { }

            Connections = Path.Combine(Dir, "conns.xml");
            // The connections file is written for the same port, and its first entry is used.
            Programs.Run(Programs.Exe("ObnoLio.ConnectionFileCreator", "ObnoLio.ConnectionFileCreator.exe"), $"/o \"{Connections}\" /p {port}", out _);
            using (var reader = new StreamReader(Connections))
                Details = ((ObnoLioConnections)new XmlSerializer(typeof(ObnoLioConnections)).Deserialize(reader)).ObnolioDetailsList[0];
        }

        public void Dispose()
        {
            // An empty line is what the host waits for before it stops. It is killed if it has not
            // exited after 10 s.
            host.StandardInput.WriteLine();
            if (!host.WaitForExit(10000))
                host.Kill();
        }
    }

    /// <summary>
    /// All tests share one host, so part counts are compared with the number found at the start of
    /// each test.
    /// </summary>
    public class ObnoLioServiceTests : IClassFixture<ObnoLioServiceHostFixture>
    {
        static readonly string Uploader = Programs.Exe("ObnoLio.FileUploader", "ObnoLio.FileUploader.exe");
        readonly ObnoLioServiceHostFixture host;
        readonly ObnoLioServiceClientWithRetry client;

        public ObnoLioServiceTests(ObnoLioServiceHostFixture fixture)
        {
            host = fixture;
            client = new ObnoLioServiceClientWithRetry(fixture.Details);
        }

        /// <summary>Writes name.stl, name.spf and beside it name.3js (a box x*y*z) and name.jpeg; gives the folder.</summary>
        string Inputs(string folder, string name, double x, double y, double z)
        {
            string dir = Path.Combine(host.Dir, folder);
            Directory.CreateDirectory(dir);
            // v holds the 8 corners as x,y,z triples, and f lists 12 triangles, two per side, by
            // corner index.
            var v = new[] { 0, 0, 0, x, 0, 0, x, y, 0, 0, y, 0, 0, 0, z, x, 0, z, x, y, z, 0, y, z };
            int[] f = { 0, 2, 1, 0, 3, 2, 4, 5, 6, 4, 6, 7, 0, 1, 5, 0, 5, 4, 1, 2, 6, 1, 6, 5, 2, 3, 7, 2, 7, 6, 3, 0, 4, 3, 4, 7 };
            // Scale 1.0 keeps the coordinates as written. Each face is type 0 followed by its
            // three corners.
            File.WriteAllText(Path.Combine(dir, name + ".3js"), "{\"scale\":1.0,\"vertices\":[" + string.Join(",", v.Select(d => d.ToString("0.0###", System.Globalization.CultureInfo.InvariantCulture)))
                + "],\"faces\":[" + string.Join(",", Enumerable.Range(0, 12).Select(i => $"0,{f[3 * i]},{f[3 * i + 1]},{f[3 * i + 2]}")) + "]}");
            File.WriteAllText(Path.Combine(dir, name + ".stl"), "solid " + name + "\n" + string.Concat(Enumerable.Range(0, 12).Select(i => "facet normal 0 0 0\nouter loop\n"
                + string.Concat(Enumerable.Range(0, 3).Select(k => $"vertex {v[3 * f[3 * i + k]]} {v[3 * f[3 * i + k] + 1]} {v[3 * f[3 * i + k] + 2]}\n")) + "endloop\nendfacet\n")) + "endsolid\n");
            // The Spinfire file only has to exist.
            File.WriteAllText(Path.Combine(dir, name + ".spf"), "spf");
            // An 8x8 image lets the served thumbnail's width be checked.
            using (var bitmap = new Bitmap(8, 8))
                bitmap.Save(Path.Combine(dir, name + ".jpeg"), ImageFormat.Jpeg);
            return dir;
        }

        Part PartOf(string dir, string file) => new FileSystemPartFactory().CreatePart(new FileInfo(Path.Combine(dir, file)), true, false, true);

        [Fact]
        public void UploaderPostsPartThatServiceCountsFindsAndServes()
        {
            string dir = Inputs("upload", "box", 2, 1, 3);
            int before = client.GetNumParts();
            // Relative names resolve in the working folder. The second run uses slash options with
            // an absolute file, which gives a second URI.
            Programs.Run(Uploader, $"-f box.stl -s box.spf -c \"{host.Connections}\"", out _, dir);
            Programs.Run(Uploader, $"/f \"{Path.Combine(Inputs("upload2", "box", 1, 1, 1), "box.stl")}\" /s box.spf /c \"{host.Connections}\"", out _, Path.Combine(host.Dir, "upload2"));
            Assert.Equal(before + 2, client.GetNumParts());

            string uri = new Uri(Path.Combine(dir, "box.stl")).ToString();
            Assert.Contains(client.RunTextQuery("box").TextQueryResultPartsList.Cast<Part>(), p => p.UriString == uri);
            Part part = client.RetrievePartFromUri(uri);
            Assert.Equal("box.spf", part.PropertySet.GetValue("SpinfirePath"));
            // The mesh and the thumbnail come from the service's cache over HTTP (BaseAddress + ObnoLioBox).
            Assert.Equal(PartState.GloballyCached, part.PartState);
            // The box is 2 x 1 x 3, so its Z length is 3.
            Assert.Equal(3, part.Mesh.Extents.ZLength, 3);
            Assert.Equal(8, part.Bitmap.Width);
        }

        [Fact]
        public void UploaderLogsMissingInputAndPostsNothing()
        {
            string dir = Inputs("missing", "box", 1, 2, 3);
            int before = client.GetNumParts();
            // Each run lacks one input and must log it without posting anything.
            Programs.Run(Uploader, "-f box.stl -s box.spf -c nothere.xml", out string noConnections, dir);
            Programs.Run(Uploader, $"-f nothere.stl -s box.spf -c \"{host.Connections}\"", out string noFile, dir);
            Programs.Run(Uploader, $"-f box.stl -s nothere.spf -c \"{host.Connections}\"", out string noSpinfire, dir);
            Assert.Contains("ObnoLio connections file nothere.xml does not exist", noConnections);
            Assert.Contains("File to upload nothere.stl does not exist", noFile);
            Assert.Contains("Spinfire file nothere.spf does not exist", noSpinfire);
            Assert.Equal(before, client.GetNumParts());
        }

        [Fact]
        public void ClientKeepsThePartsStore()
        {
            string dirA = Inputs("lib/a", "cube", 1, 1, 1), dirB = Inputs("lib/b", "long", 1, 1, 10);
            Inputs("lib/a", "twin", 1, 1, 1);
            int before = client.GetNumParts();
            client.PostPart(PartOf(dirA, "cube.3js"));
            // A trailing space changes the file's length, so the next post is a newer copy of the
            // same URI. Three parts are added, not four.
            File.AppendAllText(Path.Combine(dirA, "cube.3js"), " ");
            Part cube = PartOf(dirA, "cube.3js");
            client.PostPart(cube);   // stale copy replaced, not added
            client.PostPart(PartOf(dirA, "twin.3js"));
            client.PostPart(PartOf(dirB, "long.3js"));
            Assert.Equal(before + 3, client.GetNumParts());
            Assert.Equal(cube.PropertySet.GetValue("Length"), client.RetrievePartFromUri(cube.UriString).PropertySet.GetValue("Length"));

            ArrayList all = client.LoadAllPartsInObnoLioBox().PartsInObnoLioResultList;
            int index = all.Cast<Part>().ToList().FindIndex(p => p.UriString == cube.UriString);
            Assert.Equal(cube.UriString, client.GetPart(index).UriString);
            // Indexed parts come back in URI order.
            Assert.Equal(all.Cast<Part>().Select(p => p.UriString).OrderBy(u => u), client.GetAllIndexedParts().Cast<Part>().Select(p => p.UriString));

            // After a part that is not in the store, the next one in order comes first.
            Part absent = PartOf(dirA, "cube.3js");
            // cube.3j is not stored and sorts just before cube.3js, so cube comes next. After
            // cube, twin is next in that folder.
            absent.Uri = new Uri(Path.Combine(dirA, "cube.3j"));
            Assert.Equal(cube.UriString, ((Part)client.GetPartsAlphabeticallyAfter(absent, 1).PartsInObnoLioResultList[0]).UriString);
            Assert.Equal(new Uri(Path.Combine(dirA, "twin.3js")).ToString(), ((Part)client.GetPartsAlphabeticallyAfter(cube, 5).PartsInObnoLioResultList[0]).UriString);

            client.RemovePart(PartOf(dirA, "twin.3js"));
            Assert.Null(client.RetrievePartFromUri(new Uri(Path.Combine(dirA, "twin.3js")).ToString()));
            // Every folder but dirB stays listed, so dirB's part is dropped from the store.
            var directories = new ArrayList(all.Cast<Part>().Select(p => p.PropertySet.GetValue("DirectoryName")).Where(d => d != dirB).Distinct().ToList());
            client.UpdateDiretoriesInPartStore(directories);
            Assert.Null(client.RetrievePartFromUri(new Uri(Path.Combine(dirB, "long.3js")).ToString()));
            // Of the three parts added, only cube remains.
            Assert.Equal(before + 1, client.GetNumParts());
        }

        [Fact]
        public void ClientRunsShapeQueries()
        {
            // one and two are the same 3x3x3 cube, while flat differs in size and shape.
            string dir = Inputs("shapes", "one", 3, 3, 3);
            Inputs("shapes", "two", 3, 3, 3);
            Inputs("shapes", "flat", 6, 6, 0.5);
            foreach (string name in new[] { "one", "two", "flat" })
                client.PostPart(PartOf(dir, name + ".3js"));
            string one = new Uri(Path.Combine(dir, "one.3js")).ToString(), two = new Uri(Path.Combine(dir, "two.3js")).ToString();
            Part query = client.RetrievePartFromUri(one);
            int count = client.GetNumParts();

            var similar = client.RunSimilarityAndClusterQuery(new SimilarityAndClusteredQuery(new SimilarSizeAndShapeConfigurationBSig(query, true), 2, 2, 1, 2, 1, 7));
            Assert.Equal(new[] { one, two }, similar.similarPartsList.Cast<Part>().Select(p => p.UriString).OrderBy(u => u));

            var kmeans = client.RunKMeansClusterQuery(new KMeansClusterQuery(new SimilarShapeConfigurationBSig(query, true), count, 2, count, 7));
            // Every part ends up either in a cluster or in the unclustered list.
            Assert.Equal(count, kmeans.Clusters.Cast<ArrayList>().Sum(c => c.Count) + kmeans.UnclusteredPartsList.Count);
            Assert.Contains(kmeans.Clusters.Cast<ArrayList>(), c => c.Cast<Part>().Any(p => p.UriString == one) && c.Cast<Part>().Any(p => p.UriString == two));

            // At 0.01 the two identical cubes form one duplicate group.
            var duplicates = client.RunDuplicateFinderQuery(new DuplicateFinderQuery(new SimilarSizeAndShapeConfigurationBSig(query, false), 0.01));
            ArrayList group = duplicates.DuplicateClustersList.Cast<ArrayList>().Single(c => c.Cast<Part>().Any(p => p.UriString == one));
            Assert.Equal(new[] { one, two }, group.Cast<Part>().Select(p => p.UriString).OrderBy(u => u));
            // The partial finder is given that group's index and returns its members.
            int at = duplicates.DuplicateClustersList.IndexOf(group);
            var partial = client.RunPartialDuplicateFinderQuery(new PartialDuplicateFinderQuery(new SimilarSizeAndShapeConfigurationBSig(query, false), 0.01, at, 1));
            Assert.Equal(new[] { one, two }, partial.DuplicatePartsList.Cast<Part>().Select(p => p.UriString).OrderBy(u => u));
        }
    }
}
