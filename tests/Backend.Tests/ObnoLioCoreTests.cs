/*
 * Builds boxes, a tetrahedron and a long rod as STL and three.js files, then checks the ObnoLio
 * core on them. The meshes go through MeshLoader, round-trip through HSF bytes, become Parts
 * through both factories, are compared by signatures and configurations, and are queried, filtered
 * and clustered in a ShapeStore. Part caching and PartsSaver offsets are checked last. AssertBox
 * is the common yardstick: any path that should yield the 10x20x30 box must give its face count,
 * volume, area and extents. Each test writes its own files into a folder from Programs.TempFolder,
 * and only the Quads table is shared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using ObnoLio;
using Xunit;

namespace Backend.Tests
{
    public class ObnoLioCoreTests
    {
        // Corner i of a box is ((i&1)x, (i>>1&1)y, (i>>2&1)z); each side's quad is wound outward.
        static readonly int[][] Quads = { new[] { 0, 4, 6, 2 }, new[] { 1, 3, 7, 5 }, new[] { 0, 1, 5, 4 }, new[] { 2, 6, 7, 3 }, new[] { 0, 2, 3, 1 }, new[] { 4, 5, 7, 6 } };

        /// <summary>
        /// Worked example: corner 6 is binary 110, so bit 0 gives x = 0, bit 1 gives y and bit 2
        /// gives z, which places it at (0, y, z); corner 7 is the far corner (x, y, z).
        /// </summary>
        static float[] Corner(int i, float x, float y, float z) => new[] { (i & 1) * x, (i >> 1 & 1) * y, (i >> 2 & 1) * z };

        /// <summary>
        /// Each quad splits along its q0–q2 diagonal into (q0,q1,q2) and (q0,q2,q3), which keeps
        /// the quad's winding; 6 sides times 2 gives the 12 triangles that AssertBox expects.
        /// </summary>
        static IEnumerable<float[][]> BoxTriangles(float x, float y, float z) =>
            Quads.SelectMany(q => new[] { new[] { q[0], q[1], q[2] }, new[] { q[0], q[2], q[3] } })
                 .Select(t => t.Select(i => Corner(i, x, y, z)).ToArray());

        /// <summary>
        /// A right-angled tetrahedron with volume s³/6, so about 166.7 for s = 10; the cross
        /// products show each of the four triangles winds away from the solid, for example o,b,a
        /// gives the normal (0,0,-s²) on the z = 0 face.
        /// </summary>
        static IEnumerable<float[][]> Tetrahedron(float s)
        {
            float[] o = { 0, 0, 0 }, a = { s, 0, 0 }, b = { 0, s, 0 }, c = { 0, 0, s };
            return new[] { new[] { o, b, a }, new[] { o, a, c }, new[] { o, c, b }, new[] { a, b, c } };
        }

        /// <summary>
        /// Every facet gets a zero normal, so only the vertex lines carry geometry; coordinates are
        /// written with the invariant culture so that a comma-decimal locale cannot split numbers.
        /// </summary>
        static string WriteAsciiStl(string dir, string name, IEnumerable<float[][]> triangles)
        {
            var text = new StringBuilder("solid box\n");
            foreach (var t in triangles)
            {
                text.Append(" facet normal 0 0 0\n  outer loop\n");
                foreach (var v in t)
                    text.AppendFormat(CultureInfo.InvariantCulture, "   vertex {0} {1} {2}\n", v[0], v[1], v[2]);
                text.Append("  endloop\n endfacet\n");
            }
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text + "endsolid box\n");
            return path;
        }

        /// <summary>
        /// Binary STL layout: an 80-byte zero header, a uint32 triangle count, then 50 bytes per
        /// triangle (12-byte zero normal, nine floats, 2-byte attribute). The box's 12 triangles
        /// make 84 + 600 = 684 bytes.
        /// </summary>
        static string WriteBinaryStl(string dir, string name, IEnumerable<float[][]> triangles)
        {
            var list = triangles.ToList();
            string path = Path.Combine(dir, name);
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(new byte[80]);
                writer.Write((uint)list.Count);
                foreach (var t in list)
                {
                    writer.Write(new byte[12]);
                    foreach (var v in t) { writer.Write(v[0]); writer.Write(v[1]); writer.Write(v[2]); }
                    writer.Write((short)0);
                }
            }
            return path;
        }

        /// <summary>
        /// For the 10x20x30 box this means 6 sides of 2 triangles each, volume 10·20·30 = 6000 and
        /// area 2·(200 + 300 + 600) = 2200; volume and area are compared to one decimal place, and
        /// the extents exactly.
        /// </summary>
        static void AssertBox(Mesh mesh)
        {
            Assert.Equal(12, mesh.Faces.Length);
            Assert.Equal(6000, mesh.Volume, 1);
            Assert.Equal(2200, mesh.Area, 1);
            var e = mesh.Extents;
            Assert.Equal((10f, 20f, 30f), (e.XLength, e.YLength, e.ZLength));
        }

        [Fact]
        public void LoadsStlAndThreeJsMeshesAndRefusesUnknownExtension()
        {
            string dir = Programs.TempFolder();
            AssertBox(MeshLoader.LoadFromCADFile(new FileInfo(WriteAsciiStl(dir, "ascii.stl", BoxTriangles(10, 20, 30)))));
            AssertBox(MeshLoader.LoadFromCADFile(new FileInfo(WriteBinaryStl(dir, "binary.stl", BoxTriangles(10, 20, 30)))));

            // three.js JSON: vertices scaled by "scale", faces as type 0 (triangle) then three indices.
            var corners = Enumerable.Range(0, 8).SelectMany(i => Corner(i, 20, 40, 60));
            // Each triangle is face type 0 followed by three corner indices, two per quad in the
            // same split as BoxTriangles.
            var faces = Quads.SelectMany(q => new[] { 0, q[0], q[1], q[2], 0, q[0], q[2], q[3] });
            string js = Path.Combine(dir, "box.3js");
            // The file holds the 20x40x60 box with scale 2.0, so passing AssertBox requires
            // coordinates divided by scale: 20/2 = 10, 40/2 = 20, 60/2 = 30.
            File.WriteAllText(js, "{\"metadata\":{\"formatVersion\":3},\"scale\":2.0,\"vertices\":[" +
                string.Join(",", corners.Select(c => c.ToString("0.0", CultureInfo.InvariantCulture))) +
                "],\"faces\":[" + string.Join(",", faces) + "]}");
            AssertBox(MeshLoader.LoadFromCADFile(new FileInfo(js)));
            // counts in the metadata are not coordinates
            File.WriteAllText(js, File.ReadAllText(js).Replace("\"formatVersion\":3", "\"formatVersion\":3,\"vertices\":8,\"faces\":12"));
            AssertBox(MeshLoader.LoadFromCADFile(new FileInfo(js)));

            // The copied bytes are a valid binary STL, so an empty mesh can come only from the
            // unknown extension; a missing file, by contrast, must throw MeshLoadException rather
            // than give an empty mesh.
            string unknown = Path.Combine(dir, "box.xyz");
            File.Copy(Path.Combine(dir, "binary.stl"), unknown);
            Assert.Empty(MeshLoader.LoadFromCADFile(new FileInfo(unknown)).Faces);
            Assert.Throws<MeshLoadException>(() => MeshLoader.LoadFromCADFile(new FileInfo(Path.Combine(dir, "missing.stl"))));
        }

        [Fact]
        public void MeshSurvivesHsfBytes()
        {
            string dir = Programs.TempFolder();
            Mesh mesh = MeshLoader.LoadFromCADFile(new FileInfo(WriteBinaryStl(dir, "box.stl", BoxTriangles(10, 20, 30))));
            // Triangles compares face by face in order, so the HSF round trip fails this test if
            // it reorders faces or shifts any vertex.
            byte[] data = MeshLoader.GenerateHSFMeshData(mesh);
            Assert.NotEmpty(data);
            Mesh back = MeshLoader.LoadMeshFromHSFMeshData(data);
            AssertBox(back);
            Assert.Equal(Triangles(mesh), Triangles(back));

            // decimating into a file that can't be written gives no mesh
            Assert.NotNull(HoopsTranslator.DecimateMeshIntoHSFFile(mesh, Path.Combine(dir, "d.hsf"), 50));
            Assert.Null(HoopsTranslator.DecimateMeshIntoHSFFile(mesh, Path.Combine(dir, "missing", "d.hsf"), 50));
        }

        /// <summary>
        /// Each face becomes the three vertices it references, so meshes are compared by vertex
        /// values in face order, not by raw index numbers.
        /// </summary>
        static IEnumerable<(Vertex, Vertex, Vertex)> Triangles(Mesh m) => m.Faces.Select(f => (m.Vertices[f.V0], m.Vertices[f.V1], m.Vertices[f.V2]));

        [Fact]
        public void FactoriesBuildPartsFromFiles()
        {
            string dir = Programs.TempFolder();
            var file = new FileInfo(WriteBinaryStl(dir, "box.stl", BoxTriangles(10, 20, 30)));
            var written = new DateTime(2020, 5, 6, 7, 8, 9, DateTimeKind.Local);
            File.SetLastWriteTime(file.FullName, written);
            // FileInfo caches attributes once it has read them; Refresh makes it read them again,
            // so the factory sees the write time just set.
            file.Refresh();

            Part part = new FileSystemPartFactory().CreatePart(file, true, true, true);
            AssertBox(part.Mesh);
            // Index 12 of the criteria holds the volume, 6000 for this box, as
            // SignatureSeparatesSizeFromShape also shows.
            Assert.Equal(6000, part.Signature.criteriaValues[12], 1);
            Assert.Equal(("box.stl", file.FullName, ".stl", file.Length.ToString()),
                (part.PropertySet.GetValue("Name"), part.PropertySet.GetValue("FullName"), part.PropertySet.GetValue("Extension"), part.PropertySet.GetValue("Length")));
            Assert.Equal(written, DateTime.Parse(part.PropertySet.GetValue("LastWriteTime"), CultureInfo.InvariantCulture));
            Assert.True(Part.IsPartUptoDate(part, (Part)part.Clone()));

            // The crash-safe factory builds the part in its own application domain from ObnoLio.dll.
            Part remote = new CrashSafeFileSystemPartFactory().CreatePart(file, true, false, true);
            // The remote part must carry the same criteria and the same LastWriteTime text as the
            // in-process one, even though this call passes false as its second flag.
            Assert.NotNull(remote);
            AssertBox(remote.Mesh);
            Assert.Equal(part.Signature.criteriaValues, remote.Signature.criteriaValues);
            Assert.Equal(part.PropertySet.GetValue("LastWriteTime"), remote.PropertySet.GetValue("LastWriteTime"));
        }

        [Fact]
        public void SignatureSeparatesSizeFromShape()
        {
            var small = new BasicSignature(Box(10, 20, 30));
            var large = new BasicSignature(Box(20, 40, 60));
            var shape = new SimilarShapeConfigurationBSig(small, false);
            var size = new SimilarSizeConfigurationBSig(small, false);

            // The large box is the small one doubled on every side, so the shape distance must be
            // 0 to nine decimals, while every criterion the size configuration uses must differ
            // between the two.
            Assert.Equal(0, shape.CalculateDistanceBetween(small, large), 9);
            Assert.All(size.criteriaIndicesToUse, i => Assert.NotEqual(small.criteriaValues[i], large.criteriaValues[i]));
            // Criteria 10 and 12 are the area and volume, and 15 to 17 are the three side lengths
            // of the small box.
            Assert.Equal((2200.0, 6000.0, 10.0, 20.0, 30.0), (small.criteriaValues[10], small.criteriaValues[12], small.criteriaValues[15], small.criteriaValues[16], small.criteriaValues[17]));
            // A box is its own hull and every cross section along its longest side is full.
            Assert.Equal((1.0, 1.0, 1.0), (small.criteriaValues[1], small.criteriaValues[2], small.criteriaValues[3]), new TupleTolerance());
            var tetra = new BasicSignature(MeshLoader.LoadFromCADFile(new FileInfo(WriteAsciiStl(Programs.TempFolder(), "t.stl", Tetrahedron(10)))));
            Assert.True(shape.CalculateDistanceBetween(small, tetra) > 0.1);
            // the cross-section shape-and-size configuration is the cross-section shape and the size criteria, each once
            Assert.Equal(new SimilarCrossSectionShapeConfigurationBSig(small, false).CalculateDistanceSquaredBetween(small, large) + size.CalculateDistanceSquaredBetween(small, large),
                new SimilarCrossSectionShapeSizeConfigurationBSig(small, false).CalculateDistanceSquaredBetween(small, large), 6);
        }

        /// <summary>
        /// Boxes go through the same binary STL write and load as real files, so these signatures
        /// come from loaded meshes.
        /// </summary>
        static Mesh Box(float x, float y, float z) =>
            MeshLoader.LoadFromCADFile(new FileInfo(WriteBinaryStl(Programs.TempFolder(), "b.stl", BoxTriangles(x, y, z))));

        /// <summary>
        /// Equals allows 1e-6 per component; GetHashCode returns 0 for all tuples so that values
        /// equal within tolerance can never hash apart.
        /// </summary>
        class TupleTolerance : IEqualityComparer<(double, double, double)>
        {
            public bool Equals((double, double, double) a, (double, double, double) b) =>
                Math.Abs(a.Item1 - b.Item1) < 1e-6 && Math.Abs(a.Item2 - b.Item2) < 1e-6 && Math.Abs(a.Item3 - b.Item3) < 1e-6;
            public int GetHashCode((double, double, double) a) => 0;
        }

        /// <summary>Parts a.stl (10x20x30 box), b.stl (20x40x60 box), c.stl (tetrahedron), d.stl (5x5x100 rod), written a day apart.</summary>
        static ArrayList Parts(string dir)
        {
            var files = new List<string>
            {
                WriteBinaryStl(dir, "a.stl", BoxTriangles(10, 20, 30)),
                WriteBinaryStl(dir, "b.stl", BoxTriangles(20, 40, 60)),
                WriteAsciiStl(dir, "c.stl", Tetrahedron(25)),
                WriteBinaryStl(dir, "d.stl", BoxTriangles(5, 5, 100)),
            };
            // The files are dated a day apart from one fixed day in list order, so a is the oldest
            // and d the newest.
            for (int i = 0; i < files.Count; i++)
                File.SetLastWriteTime(files[i], new DateTime(2021, 1, 1).AddDays(i));
            var factory = new FileSystemPartFactory();
            return new ArrayList(files.Select(f => factory.CreatePart(new FileInfo(f), true, false, false)).ToList());
        }

        static string[] Names(IEnumerable parts) => parts.Cast<Part>().Select(p => p.PropertySet.GetValue("Name")).ToArray();

        [Fact]
        public void ShapeStoreRunsItsQueries()
        {
            ArrayList parts = Parts(Programs.TempFolder());
            Part a = (Part)parts[0];
            var store = new ShapeStore(parts, NormalisationType.Rank, new BasicSignature());
            Assert.Equal(4, store.NumParts);

            Assert.Equal(new[] { "a.stl", "b.stl", "c.stl", "d.stl" }, Names(store.RunSortingQuery(new SortingQuery(new AscendingAlphabeticNameConfiguration(false))).OrderedPartsList));
            // Descending name order and newest-first write time both give d, c, b, a, because
            // Parts writes the files in name order one day apart.
            Assert.Equal(new[] { "d.stl", "c.stl", "b.stl", "a.stl" }, Names(store.RunSortingQuery(new SortingQuery(new DescendingAlphabeticConfiguration())).OrderedPartsList));
            Assert.Equal(new[] { "d.stl", "c.stl", "b.stl", "a.stl" }, Names(store.RunSortingQuery(new SortingQuery(new LastWriteTimeConfiguration())).OrderedPartsList));

            // The compare signature is a's own values, and b is a doubled, so a and b lead by
            // shape; their order between themselves is not fixed, hence the sort before comparing.
            var shape = new SimilarShapeConfigurationBSig(new BasicSignature(a.Signature.criteriaValues, a.Signature.criteriaValuesNormalised), true);
            Assert.Equal(new[] { "a.stl", "b.stl" }, Names(store.RunSimilarityQuery(new SimilarityQuery(shape)).OrderedPartsList).Take(2).OrderBy(n => n));

            var clustered = store.RunSimilarityAndClusteredQuery(new SimilarityAndClusteredQuery(shape, 2, 2, 1, 0, 1, 3));
            Assert.Equal(new[] { "a.stl", "b.stl" }, Names(clustered.similarPartsList).OrderBy(n => n));
            Assert.Equal(new[] { "c.stl", "d.stl" }, Names((ArrayList)Assert.Single(clustered.clusters1)).OrderBy(n => n));

            // The four names in sorted order must match exactly, so no part is lost or placed in
            // both clusters.
            var kmeans = store.RunKMeansClusterQuery(new KMeansClusterQuery(shape, 4, 2, 10, 5));
            Assert.Equal(2, kmeans.Clusters.Count);
            Assert.Equal(new[] { "a.stl", "b.stl", "c.stl", "d.stl" }, Names(kmeans.Clusters.Cast<ArrayList>().SelectMany(c => c.Cast<Part>())).OrderBy(n => n));

            // Queries reorder the store in place, so both stores start in name order.
            store.RunSortingQuery(new SortingQuery(new AscendingAlphabeticNameConfiguration(false)));
            string[] shuffled = Names(store.RunRandomQuery(new RandomQuery(11)).OrderedPartsList);
            Assert.Equal(new[] { "a.stl", "b.stl", "c.stl", "d.stl" }, shuffled.OrderBy(n => n));
            // This second store starts in the same a, b, c, d order and gets the same argument 11,
            // so equal results show the shuffle depends on only those two.
            var again = new ShapeStore(Parts(Programs.TempFolder()), NormalisationType.Rank, new BasicSignature());
            Assert.Equal(shuffled, Names(again.RunRandomQuery(new RandomQuery(11)).OrderedPartsList));

            // A store that starts empty takes parts one at a time, and a streamed query
            // normalises its own compare signature.
            var linear = new ShapeStore(new ArrayList(), NormalisationType.Linear, new BasicSignature());
            foreach (Part p in Parts(Programs.TempFolder()))
                linear.AddPart(p);
            Assert.Equal(4, linear.NumParts);
            // Clone gives the compare signature its own array, so nothing the streamed query
            // writes into it reaches a's signature.
            var fresh = new SimilarShapeConfigurationBSig(new BasicSignature((double[])a.Signature.criteriaValues.Clone(), null), true);
            var streamed = linear.RunStreamedQuery(new StreamedQuery(fresh, 4, 2, 1));
            Assert.Equal(new[] { "a.stl", "b.stl", "c.stl", "d.stl" }, Names(streamed.Clusters.Cast<ArrayList>().SelectMany(c => c.Cast<Part>())).OrderBy(n => n));

            // a's sides 10, 20 and 30 each fall in one range but not on the same axis (X is 10,
            // outside 25 to 35), so the filter does not test each axis against its own range; b
            // has 40 and 60, d has 100, and c's sides are all 25, none of which lies in 5 to 15,
            // so only a passes.
            var range = new SizeRange { XLow = 25, XHigh = 35, YLow = 5, YHigh = 15, ZLow = 15, ZHigh = 25 };
            Assert.Equal(new[] { "a.stl" }, Names(store.RunSizeFilter(range).OrderedPartsList));
        }

        [Fact]
        public void PartCacheKeepsTheDataAndTheNewMesh()
        {
            string dir = Programs.TempFolder();
            ArrayList parts = Parts(dir);
            Part a = (Part)parts[0], d = (Part)parts[3];
            // a file stands where the cache folder goes: the part keeps its data in memory
            a.MakeLocallyCached(Path.Combine(dir, "a.stl"));
            Assert.Equal(PartState.InternallyStored, a.PartState);
            // After DropMesh the mesh must come back from the data the part holds in memory,
            // because no cache folder could be made where the file stands.
            a.DropMesh();
            AssertBox(a.Mesh);

            // a mesh set on a cached part is the one its data holds
            a.MakeLocallyCached(Path.Combine(dir, "cache"));
            Assert.Equal(PartState.LocallyCached, a.PartState);
            a.Mesh = d.Mesh;
            Assert.Equal(Triangles(d.Mesh), Triangles(MeshLoader.LoadMeshFromHSFMeshData(a.MeshData)));

            Assert.True(Part.SaveToXml(a, Path.Combine(dir, "a.xml")));
            // Saving under a folder that does not exist gives false instead of throwing.
            Assert.False(Part.SaveToXml(a, Path.Combine(dir, "missing", "a.xml")));
        }

        [Fact]
        public void PartsSaverGivesBackEachPartByOffset()
        {
            string dir = Programs.TempFolder();
            ArrayList parts = Parts(dir);
            var saver = new PartsSaver(Path.Combine(dir, "parts.dat"));
            long[] offsets = parts.Cast<Part>().Select(p => saver.Add(p)).ToArray();
            // Reading back in reverse order shows that each offset leads to its own part, whatever
            // order the reads come in.
            for (int i = parts.Count - 1; i >= 0; i--)
            {
                Part back = saver.RetrievePartFromLocation(offsets[i]);
                Part original = (Part)parts[i];
                Assert.Equal(original.PropertySet.GetValue("FullName"), back.PropertySet.GetValue("FullName"));
                Assert.Equal(original.Signature.criteriaValues, back.Signature.criteriaValues);
                Assert.Equal(original.Mesh.Faces.Length, back.Mesh.Faces.Length);
            }
            saver.Close();
        }
    }
}
