// Host window for the 3D part browser (ObnoLio's BrowserController), which the repo holds without one. It does the
// host's part only: a form with the display and search controls the controller draws into, an IndexingController
// (ObnoLio.Indexing) indexing the folder given on the command line into a PartsStore, the indexed parts shown through
// BrowserController.RunOrderedQuery, Render driven by a timer, and the form's keys and the display's mouse handed
// to the controller. The renderer behind the controller is the HOOPS stand-in (stubs/Hoops), so the view is blank.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ObnoLio;
using ObnoLio.ApplicationSupport;

namespace PartBrowser
{
    public class BrowserForm : Form
    {
        private readonly string folder;
        private readonly Panel display = new Panel { Dock = DockStyle.Fill };
        private readonly Panel search = new Panel { Dock = DockStyle.Right, Width = 200 };
        private readonly System.Windows.Forms.Timer renderTimer = new System.Windows.Forms.Timer { Interval = 40 };
        private readonly PartsStore store;
        private readonly IndexingController indexing;
        private BrowserController browser;
        // The indexed parts, copied on the indexer thread each time their number changes; shown on the next tick.
        private ArrayList changedParts;

        public BrowserForm(string inFolder, string storeFolder)
        {
            folder = inFolder;
            Text = "Part Browser - " + folder;
            ClientSize = new Size(800, 600);
            KeyPreview = true;
            Controls.Add(display);
            Controls.Add(search);

            store = new PartsStore(Directory.CreateDirectory(storeFolder));
            // Raised inside the store's lock, so the copy is consistent.
            store.NumPartsInIndexChanged += (s, e) => changedParts = (ArrayList)store.AllIndexedParts.Clone();
            changedParts = (ArrayList)store.AllIndexedParts.Clone();
            var library = new LibraryDirectoryManager { SelectAllDirectories = new ArrayList { folder } };
            indexing = new IndexingController(new LocalPartStroreManager(store), library);
            indexing.CurrentFileChanged += (s, e) => Console.WriteLine(e.action + " " + e.filePath);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            browser = new BrowserController(display, search, 4, 3, 1);
            display.MouseDown += (s, m) => browser.MouseDown(m, display, 0);
            display.MouseUp += (s, m) => browser.MouseUp(m, display);
            display.MouseWheel += (s, m) => browser.MouseWheel(m);
            KeyDown += (s, k) => browser.KeyDown(k);
            KeyUp += (s, k) => browser.KeyUp(k);
            renderTimer.Tick += (s, a) => RenderTick();
            renderTimer.Start();
            indexing.Start();
            indexing.AddNewPath(folder);
        }

        private void RenderTick()
        {
            ArrayList parts = Interlocked.Exchange(ref changedParts, null);
            if (parts != null && parts.Count > 0)
            {
                browser.RunOrderedQuery(parts, "All parts");
                Console.WriteLine("Showing " + browser.NumParts + " parts");
            }
            browser.Render();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            renderTimer.Stop();
            indexing.Stop();
            browser.Dispose();
            base.OnFormClosed(e);
        }
    }

    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 1 || !Directory.Exists(args[0]))
            {
                Console.Error.WriteLine("Usage: PartBrowser.exe <folder of CAD files>");
                return 1;
            }
            string folder = Path.GetFullPath(args[0]);
            string storeFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PartBrowser", "Store");
            // The part factory loads "ObnoLio.dll" by a relative path, so the program runs in its own folder.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Application.EnableVisualStyles();
            Application.Run(new BrowserForm(folder, storeFolder));
            return 0;
        }
    }
}
