using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ObnoLio;
using ObnoLio.ApplicationSupport;
using Xunit;

namespace Backend.Tests
{
    /// <summary>Parts a, a2 (copy of a), b (a doubled), c (flat plate), d (rod) indexed the way the PartBrowser host does.</summary>
    public class IndexedBrowserParts
    {
        public readonly ArrayList Parts;

        public IndexedBrowserParts()
        {
            string root = Programs.TempFolder(), library = Path.Combine(root, "lib");
            Directory.CreateDirectory(library);
            Box(library, "a.stl", 10, 20, 30);
            Box(library, "b.stl", 20, 40, 60);
            Box(library, "c.stl", 50, 50, 2);
            Box(library, "d.stl", 5, 5, 100);
            File.Copy(Path.Combine(library, "a.stl"), Path.Combine(library, "a2.stl"));
            var store = new PartsStore(new DirectoryInfo(Path.Combine(root, "store")));
            var indexing = new IndexingController(new LocalPartStroreManager(store),
                new LibraryDirectoryManager { SelectAllDirectories = new ArrayList { library } });
            indexing.Start();
            indexing.AddNewPath(library);
            for (int i = 0; i < 600 && store.NumIndexedParts < 5; i++)
                Thread.Sleep(100);
            indexing.Stop();
            Parts = (ArrayList)store.AllIndexedParts.Clone();
            Assert.Equal(5, Parts.Count);
        }

        static void Box(string dir, string name, float x, float y, float z)
        {
            int[][] quads = { new[] { 0, 4, 6, 2 }, new[] { 1, 3, 7, 5 }, new[] { 0, 1, 5, 4 }, new[] { 2, 6, 7, 3 }, new[] { 0, 2, 3, 1 }, new[] { 4, 5, 7, 6 } };
            var text = new StringBuilder("solid box\n");
            foreach (int[] q in quads)
                foreach (int[] t in new[] { new[] { q[0], q[1], q[2] }, new[] { q[0], q[2], q[3] } })
                {
                    text.Append("facet normal 0 0 0\nouter loop\n");
                    foreach (int i in t)
                        text.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "vertex {0} {1} {2}\n", (i & 1) * x, (i >> 1 & 1) * y, (i >> 2 & 1) * z);
                    text.Append("endloop\nendfacet\n");
                }
            File.WriteAllText(Path.Combine(dir, name), text + "endsolid box\n");
        }
    }

    /// <summary>The 3D part browser (ObnoLio's BrowserController) in a host window, as examples/PartBrowser joins it.</summary>
    public class PartBrowserTests : IClassFixture<IndexedBrowserParts>
    {
        readonly IndexedBrowserParts indexed;

        public PartBrowserTests(IndexedBrowserParts inIndexed)
        {
            indexed = inIndexed;
        }

        /// <summary>A copy: the queries reorder the list they are given.</summary>
        ArrayList parts => (ArrayList)indexed.Parts.Clone();

        Part Named(string name) => parts.Cast<Part>().Single(p => p.PropertySet.GetValue("Name") == name);

        static string Name(Part part) => part?.PropertySet.GetValue("Name");

        static string[] Names(IEnumerable list) => list.Cast<Part>().Select(Name).ToArray();

        /// <summary>The names in the current grid, cell (x, y) of sheet z at x + 2y + 4z (2 parts per axis).</summary>
        static string[] Grid(BrowserController browser)
        {
            var layout = (GridLayout)browser.CurrentLayout;
            return Enumerable.Range(0, layout.XNum * layout.YNum * layout.ZNum).Select(i => Name(layout[i % 2, i / 2 % 2, i / 4])).ToArray();
        }

        /// <summary>A host form with the display and search controls; 2 parts per axis, 2 sheets shown, seed 7.</summary>
        static void InBrowser(Action<BrowserController, Panel> body)
        {
            Programs.OnUiThread(() =>
            {
                using (var form = new Form())
                {
                    var display = new Panel { Dock = DockStyle.Fill, Parent = form };
                    var search = new Panel { Dock = DockStyle.Right, Parent = form };
                    form.Show();
                    using (var browser = new BrowserController(display, search, 2, 2, 7))
                        body(browser, display);
                }
            });
        }

        [Fact]
        public void SimilaritySortAndRandomQueriesLayOutTheGrid()
        {
            InBrowser((browser, display) =>
            {
                Part a = Named("a.stl");
                var shape = new SimilarShapeConfigurationBSig(new BasicSignature(a.Signature.criteriaValues, a.Signature.criteriaValuesNormalised), true);
                browser.RunSimilarityQuery(parts, shape, "similar");
                Assert.Empty(browser.PageList);
                browser.Render();
                // a, its copy and b (same shape, twice the size) fill the first three cells of sheet 0
                string[] grid = Grid(browser);
                Assert.Equal(8, grid.Length);
                Assert.Equal(new[] { "a.stl", "a2.stl", "b.stl" }, grid.Take(3).OrderBy(n => n));
                Assert.Equal(new[] { "c.stl", "d.stl" }, grid.Skip(3).Take(2).OrderBy(n => n));
                int x = -1, y = -1, z = -1;
                ((GridLayout)browser.CurrentLayout).GetPartXYZ(Named(grid[4]), ref x, ref y, ref z);
                Assert.Equal((0, 0, 1), (x, y, z));

                browser.RunSortingQuery(parts, new AscendingAlphabeticNameConfiguration(false), "sorted");
                browser.Render();
                Assert.Equal(new[] { "a.stl", "a2.stl", "b.stl", "c.stl", "d.stl", null, null, null }, Grid(browser));

                // the controller's seed orders the parts as the shape store does for that seed
                ArrayList sorted = (ArrayList)browser.OrderedPartsList.Clone();
                var expected = Names(new ShapeStore((ArrayList)sorted.Clone(), NormalisationType.Rank, new BasicSignature()).RunRandomQuery(new RandomQuery(7)).OrderedPartsList);
                browser.RunRandomQuery(sorted, "random");
                browser.Render();
                Assert.Equal(expected, Grid(browser).Take(5));
                Assert.Equal(3, browser.PageList.Count);
            });
        }

        [Fact]
        public void KeysAndMouseMoveTheHighlightAndSelection()
        {
            InBrowser((browser, display) =>
            {
                // before any query a key or a sheet move selects nothing
                browser.KeyDown(new KeyEventArgs(Keys.X));
                browser.SheetForward();
                Assert.Empty(browser.SelectedPartsList);

                browser.RunSortingQuery(parts, new AscendingAlphabeticNameConfiguration(false), "sorted");
                browser.Render();
                // the layout starts on the middle cell (1, 1) of sheet 0: a a2 / b c, then d on sheet 1
                Assert.Equal("c.stl", Name(browser.HighlightedPart));
                foreach (var (key, name) in new[] { (Keys.X, "a2.stl"), (Keys.A, "a.stl"), (Keys.E, "d.stl"), (Keys.Z, "a.stl"), (Keys.D, "a2.stl"), (Keys.W, "c.stl") })
                {
                    browser.KeyDown(new KeyEventArgs(key));
                    Assert.Equal(name, Name(browser.HighlightedPart));
                    Assert.Equal(new[] { name }, Names(browser.SelectedPartsList));
                }
                // with Ctrl held the selection grows
                browser.KeyDown(new KeyEventArgs(Keys.ControlKey));
                browser.KeyDown(new KeyEventArgs(Keys.A));
                browser.KeyUp(new KeyEventArgs(Keys.ControlKey));
                Assert.Equal(new[] { "c.stl", "b.stl" }, Names(browser.SelectedPartsList));

                // the wheel moves the highlight through the sheets and keeps the selection
                browser.MouseWheel(new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
                Assert.Equal("b.stl", Name(browser.HighlightedPart));
                browser.KeyDown(new KeyEventArgs(Keys.X));
                browser.MouseWheel(new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
                Assert.Equal("d.stl", Name(browser.HighlightedPart));
                Assert.Equal(new[] { "a.stl", "d.stl" }, Names(browser.SelectedPartsList));
                // a click the renderer finds no part under (the stand-in draws nothing) changes nothing
                browser.MouseDown(new MouseEventArgs(MouseButtons.Left, 1, display.Width / 2, display.Height / 2, 0), display, 0);
                Assert.Equal("d.stl", Name(browser.HighlightedPart));
                Assert.Equal(new[] { "a.stl", "d.stl" }, Names(browser.SelectedPartsList));
            });
        }

        /// <summary>The display's camera position, read from the controller's display manager.</summary>
        static HPoint CameraPosition(BrowserController browser)
        {
            var view = Programs.Field<HBaseView>(Programs.Field<object>(browser, "displayManager"), "mainDisplayBaseView");
            var camera = new HCamera();
            view.GetCamera(camera);
            return camera.position;
        }

        [Fact]
        public void PagingMovesTheCameraAWholeSheet()
        {
            InBrowser((browser, display) =>
            {
                browser.RunSortingQuery(parts, new AscendingAlphabeticNameConfiguration(false), "sorted");
                browser.Render();
                float z = CameraPosition(browser).z;
                // sheets lie 3.5 cells of 0.5 apart
                browser.SheetForward();
                Assert.Equal(z - 1.75f, CameraPosition(browser).z, 3);
                browser.SheetBackward();
                Assert.Equal(z, CameraPosition(browser).z, 3);
            });
        }

        [Fact]
        public void PageHistoryGoesBackAndForthAndANewQueryCutsTheForwardPages()
        {
            InBrowser((browser, display) =>
            {
                browser.RunSortingQuery(parts, new AscendingAlphabeticNameConfiguration(false), "sorted");
                browser.Render();
                string[] sortedGrid = Grid(browser);
                browser.RunSortingQuery(parts, new DescendingAlphabeticConfiguration(), "descending");
                browser.Render();
                browser.RunRandomQuery(parts, "random");
                browser.Render();
                Assert.Equal(2, browser.CurrentPageIndex);

                browser.RetrievePreviousPage();
                Assert.Equal((1, "descending"), (browser.CurrentPageIndex, browser.CurrentPageQueryClientObject));
                Assert.Equal(new[] { "d.stl", "c.stl", "b.stl", "a2.stl", "a.stl" }, Grid(browser).Take(5));
                browser.RetrievePreviousPage();
                browser.RetrievePreviousPage();
                Assert.Equal((0, "sorted"), (browser.CurrentPageIndex, browser.CurrentPageQueryClientObject));
                Assert.Equal(sortedGrid, Grid(browser));
                browser.RetrieveNextPage();
                Assert.Equal(1, browser.CurrentPageIndex);

                browser.RunSortingQuery(parts, new AscendingAlphabeticNameConfiguration(false), "again");
                browser.Render();
                Assert.Equal(new object[] { "sorted", "descending", "again" }, browser.PageList.Cast<BrowserPage>().Select(p => p.PageQueryClientData));
                browser.RetrieveNextPage();
                Assert.Equal(2, browser.CurrentPageIndex);
            });
        }

        [Fact]
        public void DuplicateQueryOnIndexedPartsShowsTheCopies()
        {
            InBrowser((browser, display) =>
            {
                var all = new SimilarAllCriteriaConfigurationBSig(Named("a.stl"), false);
                DuplicateFinderQueryResult result = browser.RunDuplicateFinderQuery(parts, all, 0.001, "duplicates");
                Assert.Equal(new[] { "a.stl", "a2.stl" }, Names((ArrayList)Assert.Single(result.DuplicateClustersList)).OrderBy(n => n));
                browser.Render();
                Assert.Equal(new[] { "a.stl", "a2.stl" }, Grid(browser).Where(n => n != null).OrderBy(n => n));
                Assert.Equal("duplicates", browser.CurrentPageQueryClientObject);
            });
        }
    }
}
