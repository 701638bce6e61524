/*
 * Tests the part indexer, the Lucene-backed PartsStore, the library folder manager and the indexer
 * service configuration, each against real files in temporary folders. The helpers write a small
 * STL file, build Part objects from files, turn search results into sorted file names, and poll a
 * condition for background indexing. The controller test relies on a watcher thread and polls
 * until the store reflects each file change. The other tests call the store, the library scan and
 * the configuration save/load directly and check that what is written reads back the same.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using ObnoLio;
using ObnoLio.ApplicationSupport;
using PartBrowserIndexingService.Configuration;
using Xunit;

namespace Backend.Tests
{
    /// <summary>Indexing and text search (ObnoLio.Indexing): the indexer over a watched folder, the Lucene store, the library.</summary>
    public class IndexingTests
    {
        /// <summary>
        /// Writes an ASCII STL file with two triangular facets that share the origin, which is
        /// enough for the part factory to read a mesh, and returns the file's path.
        /// </summary>
        static string Stl(string dir, string name)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, "solid t\nfacet normal 0 0 1\nouter loop\nvertex 0 0 0\nvertex 1 0 0\nvertex 0 1 0\nendloop\nendfacet\n"
                + "facet normal 0 0 1\nouter loop\nvertex 0 0 0\nvertex 0 1 0\nvertex 0 0 1\nendloop\nendfacet\nendsolid t\n");
            return path;
        }

        /// <summary>A temporary folder whose name has no digits, so its path adds no number tokens to the index.</summary>
        static string LetterFolder()
        {
            // Hex digits 0 to 9 become the letters g to p, for example '3' becomes 'g' + 3 = 'j'.
            // The letters a to f stay as they are, so the name stays unique without containing any
            // digit.
            string name = new string(Guid.NewGuid().ToString("N").Select(ch => char.IsDigit(ch) ? (char)('g' + ch - '0') : ch).ToArray());
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "backend-tests", name)).FullName;
        }

        static Part MakePart(string path)
        {
            return new FileSystemPartFactory().CreatePart(new FileInfo(path), true, false, false);
        }

        /// <summary>
        /// Results come back in no fixed order, so the names are sorted before they are compared
        /// with sorted expected arrays.
        /// </summary>
        static string[] Names(ArrayList parts)
        {
            return parts.Cast<Part>().Select(p => Path.GetFileName(p.Uri.LocalPath)).OrderBy(n => n).ToArray();
        }

        /// <summary>
        /// Polls up to 600 times at 100 ms, about 60 seconds. The final assert checks the condition
        /// again, so a timeout fails the test instead of returning quietly.
        /// </summary>
        static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 600 && !condition(); i++)
                Thread.Sleep(100);
            Assert.True(condition());
        }

        [Fact]
        public void IndexingControllerIndexesFolderAndFollowsAddedAndDeletedFiles()
        {
            string root = Programs.TempFolder(), library = Path.Combine(root, "lib");
            Directory.CreateDirectory(library);
            string a = Stl(library, "Alpha.stl"), b = Stl(library, "Beta.stl");
            var store = new PartsStore(new DirectoryInfo(Path.Combine(root, "store")));
            // a selected folder that is gone is passed over
            var manager = new LibraryDirectoryManager { SelectAllDirectories = new ArrayList { library }, SelectedDirectories = new ArrayList { Path.Combine(root, "gone") } };
            // The controller indexes in the background once started. AddNewPath hands it the
            // library folder, which is already the only entry in SelectAllDirectories.
            var controller = new IndexingController(new LocalPartStroreManager(store), manager);
            controller.Start();
            controller.AddNewPath(library);
            try
            {
                WaitFor(() => store.IsIndexed(new Uri(a)) && store.IsIndexed(new Uri(b)));
                // A file added after indexing has begun must be picked up by the watcher without
                // another call.
                string c = Stl(library, "Gamma.stl");
                WaitFor(() => store.IsIndexed(new Uri(c)));
                File.Delete(a);
                WaitFor(() => !store.IsIndexed(new Uri(a)));
                // Alpha was deleted, so only Beta and Gamma remain in the index.
                Assert.Equal(new[] { "Beta.stl", "Gamma.stl" }, Names(store.AllIndexedParts));
            }
            finally
            {
                // Stop is in finally so the background indexing ends even when a WaitFor assertion
                // fails.
                controller.Stop();
            }
        }

        [Fact]
        public void TextQueryFindsPartsByNameTokensWildcardsAndProperties()
        {
            // The store lives under a digit-free folder, so the token "88" below can only match
            // the file name BracketLeft88.stl.
            string root = LetterFolder();
            var store = new PartsStore(new DirectoryInfo(Path.Combine(root, "store")));
            store.AddPart(MakePart(Stl(root, "BracketLeft88.stl")));
            store.AddPart(MakePart(Stl(root, "Flange99.stl")));
            Part shaft = MakePart(Stl(root, "Shaft.stl"));
            shaft.PropertySet.Add("Material", "Titanium");
            store.AddPart(shaft);

            // The camel-case name is split into "bracket" and "left", and the digits form their
            // own token "88". The whole name also matches, and the search ignores case.
            foreach (string token in new[] { "bracket", "left", "88", "BracketLeft88" })
                Assert.Equal(new[] { "BracketLeft88.stl" }, Names(store.RunTextQuery(token)));
            Assert.Equal(new[] { "Flange99.stl" }, Names(store.RunTextQuery("Flan*")));
            Assert.Equal(new[] { "Shaft.stl" }, Names(store.RunTextQuery("titanium")));
            // Query syntax characters mixed into the text must not make the query fail, and the
            // bracket part still has to be among the hits.
            Assert.Contains("BracketLeft88.stl", Names(store.RunTextQuery("(bracket) [left]* {88}? ! ^ | \"<x>\"")));
            // A query made only of special characters finds nothing rather than matching
            // everything.
            Assert.Empty(store.RunTextQuery("*?!"));
        }

        [Fact]
        public void StoreKeepsAddsAndRemovalsAcrossReopening()
        {
            string root = Programs.TempFolder(), dir = Path.Combine(root, "store");
            string bolt = Stl(root, "Bolt.stl"), nut = Stl(root, "Nut.stl");
            var store = new PartsStore(new DirectoryInfo(dir));
            store.AddPart(MakePart(bolt));
            store.AddPart(MakePart(nut));
            Assert.True(store.IsIndexed(new Uri(nut)));
            Assert.Equal(nut, store.RetrievePart(new Uri(nut)).PropertySet.GetValue("FullName"));
            store.RemovePartWithUri(new Uri(bolt));
            Assert.Equal(new[] { "Nut.stl" }, Names(store.AllIndexedParts));
            // Called before a second PartsStore opens the same folder, so the reopened store sees
            // the add and the removal.
            store.PreparePartsStoreAccess();

            var reopened = new PartsStore(new DirectoryInfo(dir));
            Assert.False(reopened.IsIndexed(new Uri(bolt)));
            Assert.Null(reopened.RetrievePart(new Uri(bolt)));
            Assert.Equal(nut, reopened.RetrievePart(new Uri(nut)).PropertySet.GetValue("FullName"));
            Assert.Equal(new[] { "Nut.stl" }, Names(reopened.AllIndexedParts));
        }

        [Fact]
        public void LibraryScansCadFilesAndRoundTripsThroughItsFile()
        {
            string root = Programs.TempFolder(), sub = Path.Combine(root, "sub");
            Directory.CreateDirectory(sub);
            Stl(root, "Top.stl");
            Stl(sub, "Inner.STL");
            // Files starting with "~$" and the .txt file are left out of the scan. The ".STL"
            // extension in upper case is still found, as the expected result shows.
            Stl(sub, "~$Lock.stl");
            File.WriteAllText(Path.Combine(root, "notes.txt"), "x");
            var manager = new LibraryDirectoryManager { SelectAllDirectories = new ArrayList { root } };

            // GetAllCADFiles is written as a DoWork handler and puts its result in e.Result. It is
            // run on a BackgroundWorker that reports progress and supports cancellation, and the
            // test waits up to 30 s for it to complete.
            var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            object result = null;
            var done = new ManualResetEvent(false);
            worker.DoWork += manager.GetAllCADFiles;
            worker.RunWorkerCompleted += (s, e) => { result = e.Result; done.Set(); };
            worker.RunWorkerAsync();
            Assert.True(done.WaitOne(30000));
            Assert.Equal(new[] { "Inner.STL", "Top.stl" }, ((ArrayList)result).Cast<FileInfo>().Select(f => f.Name).OrderBy(n => n).ToArray());

            string file = Path.Combine(root, "library.xml");
            // Marks the subfolder as unselected before saving, so the restored manager has to keep
            // both lists. It then counts the root as in the library and the subfolder as not.
            manager.UnselectedDirectories = new ArrayList { sub };
            manager.Save(file);
            LibraryDirectoryManager restored = LibraryDirectoryManager.RestoreFromFile(file);
            Assert.Equal(new[] { root }, restored.SelectAllDirectories.Cast<string>());
            Assert.Equal(new[] { sub }, restored.UnselectedDirectories.Cast<string>());
            Assert.False(restored.IsInLibrary(sub));
            Assert.True(restored.IsInLibrary(root));
        }

        [Fact]
        public void IndexerServerConfigSavesAndLoads()
        {
            string file = Path.Combine(Programs.TempFolder(), "indexer.xml");
            var config = new IndexerServerConfig();
            config.ServiceConfiguration.Name = "Indexer1";
            config.ServiceConfiguration.Debug = true;
            var index = new IndexConfig { IndexPath = "/srv/index" };
            index.Folders.Add("/srv/parts");
            // The file extension entry stores ".stl" as its FileName, which is checked again after
            // loading.
            index.FileExtensionList.Add(new FileExtension(".stl", "Mesh", "ObnoLio"));
            config.Indices.Add(index);
            config.Save(file);

            IndexerServerConfig loaded = IndexerServerConfig.Load(file);
            Assert.Equal("Indexer1", loaded.ServiceConfiguration.Name);
            Assert.True(loaded.ServiceConfiguration.Debug);
            var loadedIndex = (IndexConfig)Assert.Single(loaded.Indices);
            Assert.Equal("/srv/index", loadedIndex.IndexPath);
            Assert.Equal(new[] { "/srv/parts" }, loadedIndex.Folders.Cast<string>());
            Assert.Equal(".stl", ((FileExtension)Assert.Single(loadedIndex.FileExtensionList)).FileName);
            // Loading a file that does not exist gives null instead of throwing.
            Assert.Null(IndexerServerConfig.Load(file + ".missing"));
        }
    }
}
