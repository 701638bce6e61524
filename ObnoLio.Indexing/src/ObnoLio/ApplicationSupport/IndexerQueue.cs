using System;
using System.Collections;
using System.IO;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Analysis.Obnolio;
using Lucene.Net.Index;
using Lucene.Net.Documents;
using Lucene.Net.QueryParsers;
using Lucene.Net.Search;
using System.Threading;


namespace ObnoLio.ApplicationSupport
{
    /// <summary>
    /// A queue of paths to index later.
    /// </summary>
    public class IndexerQueue
    {
        // Static
        private static string pathCheckedToBeRemoved = "";
        // ------------------------------
        // Contains path strings.
        private ArrayList queueList = ArrayList.Synchronized(new ArrayList());
        // Contains FileSystemWatcher instances.
        private ArrayList watcherList = ArrayList.Synchronized(new ArrayList());

        private Lucene.Net.Store.Directory instanceDirectory;
        private CADFileNameAnalyzer cadAnalyzer;
        private LocalPartStroreManager localPartStoreManager;
        private LibraryDirectoryManager libraryDirectoryManager;
        private IndexingController indexingController;

        private bool isRunning = false;
        private object runningLock = new object();

        private bool shouldStop = false;
        private bool dirty = false;

        // Variable to control the waiting time between indexing each entry in ms.
        private int queueWaitTime;

        private Thread indexerThread;

        // Types of path we are interested in.
        private const string DirectoryType = "Directory";
        private const string FileType = "File";
        private const string UnknownType = "Unknown";

        // Methods
        // ------------------------------

        public IndexerQueue(
            LocalPartStroreManager inPartLoader,
            LibraryDirectoryManager inLibraryDirectoryManager,
            IndexingController inIndexingController,
            int inQueueWaitTime)
        {
            if (IsRunning)
            {
                // The flag is always false in a fresh instance, so this check never throws here.
                throw new System.ApplicationException("The IndexerQueue cannot be initialized when it is running.");
            }

            // The analyzer is created but not used anywhere else in this class.
            cadAnalyzer = 
                new Lucene.Net.Analysis.Obnolio.CADFileNameAnalyzer();
            localPartStoreManager = inPartLoader;

            queueWaitTime = inQueueWaitTime;

            libraryDirectoryManager = inLibraryDirectoryManager;

            indexingController = inIndexingController;
        }


        /// <summary>
        /// Add the given path to the index queue.
        /// </summary>
        public void AddFilePath(string path)
        {
            AddPath(path, false);
        }

        /// <summary>
        /// Add the given path as a directory path to the index queue and create a self-perpetuating watcher.
        /// </summary>
        public void AddDirectoryPath(string path)
        {
            // The watcher is set up before queueing, and only when the directory exists at this
            // moment.
            CreateWatcherIfNeeded(path);
            AddPath(path, false);
        }

        /// <summary>
        /// Every public caller passes false, so adding a path never starts the indexer thread by
        /// itself; StartIndexing must be called separately.
        /// </summary>
        private void AddPath(string path, bool startIndexing)
        {
            // First lock the mutex and perform the operations on the queue.
            lock (queueList.SyncRoot)
            {
                // Duplicates are allowed, so the same path can be processed more than once.
                queueList.Add(path);
            }

            // Then lock the mutex for the running flag and call StartIndexing().
            if (startIndexing)
            {
                StartIndexing();
            }
        }

        /// <summary>
        /// Start procesing the indexer queue.
        /// </summary>
        public void StartIndexing()
        {

            if (localPartStoreManager == null)
            {
                // New functionality is added: 
                // the queue has the ability to work without a localPartStoreManager
                // if no further indexing activity is necessary.
                throw new System.ApplicationException("Unable to run indexer");
            }

            // Run clears shouldStop as it starts, so waiting here keeps a new thread from undoing
            // a pending stop on the old one.
            if (shouldStop)
            {
                // If Stop() has been called - it is still active - wait until it is done with.
                WaitUntilStopped();
            }

            lock (runningLock)
            {
                // A second call while the thread runs does nothing; queued paths are picked up by
                // the running loop.
                if (!isRunning)
                {
                    indexerThread = new Thread(new ThreadStart(this.Run));

                    indexerThread.Name = "Indexer";
                    indexerThread.Priority = ThreadPriority.Normal;
                    indexerThread.Start();
                }
            }
        }

        /// <summary>
        /// Stop the queue.
        /// </summary>
        public void StopIndexing()
        {
            // This only sets a flag; the loop sees it after its current item and sleep, so the
            // thread may run for up to the wait time longer.
            shouldStop = true;
        }

        /// <summary>
        /// Wait until the queue has stopped running.
        /// </summary>
        public void WaitUntilStopped()
        {
            // Polls every 10 ms and never times out; it returns at once if the thread never
            // started.
            while (isRunning)
            {
                Thread.Sleep(10);
            }
        }


        public bool IsRunning { get { return isRunning; } }

        /// <summary>
        /// Reads the queue, checks if the path exists, and adds to directory or indexes a fle depending on the type.
        /// </summary>
        public void Run()
        {
            // Is the thread already running?
            lock (runningLock)
            {
                // Guards against Run being called directly while the indexer thread is already
                // active.
                if (isRunning)
                {
                    return;
                }
                else
                {
                    isRunning = true;
                }
            }

            // Do the real work.
            // Set or reset the flast regardless.
            shouldStop = false;
            dirty = false;

            // Get the first item.
            string path = Next();
            // Next returns the newest entry without removing it, so the queue is worked in
            // last-in, first-out order and an item leaves the queue only after it has been
            // handled.
            while (!shouldStop)
            {
                if (path != null)
                {
                    // Our path parsing doesn't take into account the "/" character,
                    // so translate the path.
                    string pathTranslated = path.Replace("/", Path.DirectorySeparatorChar.ToString());

                    bool done = false;

                    PathStatus ps = GetPathStatus(pathTranslated);
                    if (ps.pathExist && ps.pathType.Equals(DirectoryType))
                    {
                        if (System.IO.Directory.Exists(pathTranslated))
                        {
                            DirectoryInfo pathDirectoryInfo = new DirectoryInfo(pathTranslated);
                            // Directories outside the library are dropped without indexing; only
                            // their direct files are queued, and subfolders are not.
                            if (libraryDirectoryManager.IsInLibrary(pathTranslated))
                            {
                                AddDirectoryFiles(pathDirectoryInfo);
                            }
                        }
                    }
                    else if (!ps.pathExist || ps.pathType.Equals(FileType))
                    {
                        // A file that no longer exists is removed from the index, and so is a file
                        // whose folder has left the library even though the file still exists.
                        if (!ps.pathExist || isPathToBeRemoved(pathTranslated))
                        {
                            // the file doesn't exist anymore, remove it from index
                            FileInfo fileInfoToRemove = new FileInfo(pathTranslated);
                            done = localPartStoreManager.DeleteResource(fileInfoToRemove);
                        }
                        else
                        {
                            FileInfo fileInfoToUpdate = new FileInfo(pathTranslated);

                            string extension = "";

                            // create lucene document if the file is a mash file.
                            if (MeshLoader.AcceptsExtension(fileInfoToUpdate.FullName, out extension))
                            {
                                try
                                {
                                    FileInfo fileInfo = new FileInfo(pathTranslated);

                                    done = localPartStoreManager.UpdateResource(fileInfo);
                                }
                                catch (MaxNumberIndexedPartsException)
                                {
                                    // Ignored when the index limit is reached.
                                }
                            }
                        }
                        // The low wait is zero, so this sleep is currently a no-op.
                        if (!done)
                        {
                            Thread.Sleep(QueueWaitTime.LowWait);
                        }
                    }

                    lock (queueList.SyncRoot)
                    {
                        // Remove drops the first equal entry, which may be an older duplicate
                        // rather than the entry just handled.
                        queueList.Remove(path);
                    }
                        

                    // Notify the controller about which file is being processed
                    // Major hack here, we don't know if update or just check
                    string type;
                    // "Indexing" means a part was added or rebuilt; everything else, including
                    // removals, which always return false, is reported as "Checking".
                    if (done)
                    {
                        type = "Indexing";
                    }
                    else
                    {
                        type = "Checking";
                    }
                    indexingController.OnCurrentFileChanged(path, type);

                    // Applied after every item, so this value sets the indexing pace.
                    Thread.Sleep(queueWaitTime);


                }
                else
                {
                    // The queue is empty, so the loop polls every 100 ms until stopped.
                    Thread.Sleep(QueueWaitTime.MediumWait);
                }

                // Next entry.
                path = Next();
            }
            
            // Set isRunning to false before exiting.
            isRunning = false;
        }


        /// <summary>
        /// True when the file's folder is not in the library; the file itself is not checked.
        /// </summary>
        private bool isPathToBeRemoved(string inPath)
        {
            // get the directory path
            DirectoryInfo directoryInfo = 
                new DirectoryInfo(Path.GetDirectoryName(inPath));

            if (!libraryDirectoryManager.IsInLibrary(directoryInfo.FullName))
            {
                pathCheckedToBeRemoved = directoryInfo.FullName;
                // the directory is no longer in the library
                return true;
            }
            return false;
        }

        /// <summary>
        /// This function determines if the path is a file or a directory.
        /// </summary>
        private PathStatus GetPathStatus(string inPath)
        {
            FileAttributes fa;
            PathStatus ps = new PathStatus();
            try
            {
                // A path that cannot be read for any reason, missing or denied, is reported as not
                // existing and is skipped.
                fa = File.GetAttributes(inPath);
                if ((fa & FileAttributes.Directory) == FileAttributes.Directory) // actually redundant for "=="
                {
                    ps.pathExist = true;
                    ps.pathType = DirectoryType;
                }
                else
                {
                    ps.pathExist = true;
                    ps.pathType = FileType;
                }
            }
            catch
            {
                ps.pathExist = false;
                ps.pathType = UnknownType;
            }
            return ps;
        }


        /// <summary>
        /// Returns the last string in queueList in a thread safe manner.
        /// </summary>
        private string Next()
        {
            string str = null;
            lock (queueList.SyncRoot)
            {
                // null if empty
                if (queueList.Count > 0)
                {
                    // Reads the last entry without removing it; Run removes it once it has been
                    // processed.
                    str = (string)(queueList[queueList.Count - 1]);
                }
            }
            return str;
        }

        private void AddDirectoryFiles(DirectoryInfo di)
        {
            FileInfo[] fileInfos;
            try
            {
                fileInfos = di.GetFiles();
            }
            catch (Exception)
            {
                return;
            }
            string extension = null;

            foreach (FileInfo fileInfo in fileInfos)
            {
                // Names starting with "~$" are skipped along with unsupported extensions.
                if (MeshLoader.AcceptsExtension(fileInfo.FullName, out extension) && (!fileInfo.Name.StartsWith("~$")))
                {
                    AddFilePath(fileInfo.FullName);
                }
            }
        }

        // Check for subdirectories that are in the library.
        private void AddSubdirectoriesIfInLibrary(DirectoryInfo dirInfo)
        {
            DirectoryInfo[] subDirectoriesInfo;
            try
            {
                subDirectoriesInfo = dirInfo.GetDirectories();
            }
            catch (Exception)
            {
                return;
            }
            foreach (DirectoryInfo info in subDirectoriesInfo)
            {
                string path = info.FullName;
                // If the path already exists in the queue then don't bother; exit the loop.
                // This needs to be thread-safe!
                lock (queueList.SyncRoot)
                {
                    // break, not continue: one already-queued subfolder stops the scan of all
                    // remaining subfolders.
                    if (queueList.Contains(path))
                    {
                        break;
                    }
                }
                
                if (libraryDirectoryManager.IsInLibrary(path))
                {
                    AddDirectoryPath(path);
                }
            }
        }

        private void CreateWatcherIfNeeded(string path)
        {
            if (!System.IO.Directory.Exists(path))
            {
                return;
            }

            bool newWatcherNeeded = true;
            // This scan is not locked, so two threads adding the same new path at once can both
            // create a watcher.
            for (int i = 0; i < watcherList.Count; i++)
            {
                Watcher currWatcher = watcherList[i] as Watcher;
                if (currWatcher.Path == path)
                {
                    newWatcherNeeded = false;
                    break;
                }
            }

            if (newWatcherNeeded)
            {
                // There was a bug reported to Microsoft about a new FileSystemWatcher crashing
                // if running under Windows 2000 and the path is an admin share.  This should be resolved
                // in SP4.
                try
                {
                    Watcher newWatcher = new Watcher(path, this);
                    // The watcher is added before Start, so one that fails to start stays in the
                    // list and blocks any retry for that path.
                    watcherList.Add(newWatcher);
                    newWatcher.Start();
                }
                catch (Exception)
                {
                    // If watcher can't be created, don't do anything.
                    // This could be a permission problem or something else, but there
                    // is nothing we can do about this as such we ignore the path.
                }
            }
        }

        /// <summary>
        /// Removes all the children.
        /// </summary>
        public void Reset()
        {
            // Only the pending paths are cleared; the watchers stay active and can queue paths
            // again.
            if (queueList != null)
            {
                queueList.Clear();
            }
        }
    }

    // Small utility classes.
    // ----------------------------------------------------------------
    public class QueueWaitTime
    {
        public QueueWaitTime()
        { }

        // A bunch of constants holding queue wait times.
        public static readonly int LowWait      =  0;
        public static readonly int MediumWait   =  100;
        public static readonly int HighWait     = 2000;
        public static readonly int VeryHighWait = 5000;

    }

    
    /// <summary>
    /// pathType holds one of the IndexerQueue type strings: Directory, File or Unknown.
    /// </summary>
    public struct PathStatus
    {
        public bool pathExist;
        public string pathType;
    }
}
