/*
 * Builds an IndexerQueue over the library directories from LibraryDirectoryManager and reports
 * per-file progress through the CurrentFileChanged event. At construction it walks
 * SelectAllDirectories recursively and SelectedDirectories one level deep, skipping names that
 * start with "~$". It enqueues every collected path, then the "FullName" property of each part the
 * store has already indexed. Start forwards to the queue, and Stop asks the queue to stop and then
 * waits in WaitUntilStopped. Reset rebuilds the queue and the path list from scratch. The queue
 * receives this controller as a constructor argument.
 */
using System;
using ObnoLio;
using System.Xml.Serialization;
using System.Collections;
using System.IO;

namespace ObnoLio.ApplicationSupport
{
    public class CurrentFileChangedEventArgs : EventArgs
    {
        public string filePath, action;
        public CurrentFileChangedEventArgs(string inFilePath, string inAction)
        {
            filePath = inFilePath;
            action = inAction;
        }
    }

    public class IndexingController
    {
        public delegate void CurrentFileChangedEventHandler(object sender, CurrentFileChangedEventArgs e);

        /// <summary>
        /// Holds the plain path strings gathered in SetupIndexerQueue; it is recreated on every
        /// setup, so Reset never carries paths over.
        /// </summary>
        private ArrayList indexedPathList;
        private LocalPartStroreManager partLoader;
        private IndexerQueue indexerQueue;
        private LibraryDirectoryManager libraryDirectoryManager;

        /// <summary>
        /// Applies NonSerialized to the compiler-generated delegate field behind the event, so
        /// subscribers are never written out with the object.
        /// </summary>
        [field: NonSerialized]
        public event CurrentFileChangedEventHandler CurrentFileChanged;

        public IndexingController(LocalPartStroreManager inPartLoader, LibraryDirectoryManager inLibraryDirectoryManager)
        {
            this.libraryDirectoryManager = inLibraryDirectoryManager;
            this.partLoader = inPartLoader;
            SetupIndexerQueue();
        }

        private void SetupIndexerQueue()
        {
            indexerQueue = new IndexerQueue(partLoader, libraryDirectoryManager, this, QueueWaitTime.LowWait);
            indexedPathList = new ArrayList();

            // Iterates a shallow copy, so the manager's own list can change during the walk
            // without breaking this enumeration.
            ArrayList allDirs = (libraryDirectoryManager.SelectAllDirectories.Clone() as ArrayList);
            foreach (string dir in allDirs)
            {
                ArrayList fileInfoList = new ArrayList();
                // Directories that cannot be read add nothing and raise no error, because
                // GetFileInfosIncludeSubdirectories swallows the exception.
                this.GetFileInfosIncludeSubdirectories(new DirectoryInfo(dir), fileInfoList);
                
                foreach (FileInfo fileInfo in fileInfoList)
                {
                    indexedPathList.Add(fileInfo.FullName);
                }
            }
            // Selected directories contribute only their top-level files, and "~$" files are
            // skipped here too.
            ArrayList selectedDirList = (libraryDirectoryManager.SelectedDirectories.Clone() as ArrayList);
            foreach (string dir in selectedDirList)
            {
                try
                {
                    string[] files = System.IO.Directory.GetFiles(dir);
                    foreach (string file in files)
                    {
                        if (!Path.GetFileName(file).StartsWith("~$"))
                            indexedPathList.Add(file);
                    }
                }
                catch
                {
                }
            }
            // The path lists are not de-duplicated, so a directory in both lists, or a file that
            // is also a stored part, is passed to AddFilePath more than once.
            foreach (string file in indexedPathList)
            {
                indexerQueue.AddFilePath(file);
            }

            ArrayList parts = partLoader.LoadAllIndexedParts();
            foreach (ObnoLio.Part part in parts)
            {
                //this will send the remove part event if the file no longer exists 
                indexerQueue.AddFilePath(part.PropertySet.GetValue("FullName"));
            }
        }


        /// <summary>
        /// Depth first: it adds this directory's files, then recurses into each subdirectory. Each
        /// level has its own try, so a failing subdirectory only loses its own subtree. If
        /// GetDirectories fails after GetFiles succeeded, this directory's files stay in the list.
        /// </summary>
        private void GetFileInfosIncludeSubdirectories(DirectoryInfo selectedDirectory, ArrayList fileInfoReturnList)
        {
            try
            {
                FileInfo[] fileInfoList = selectedDirectory.GetFiles();
                foreach (FileInfo fileInfo in fileInfoList)
                {
                    if(!fileInfo.Name.StartsWith("~$"))
                        fileInfoReturnList.Add(fileInfo);
                }

                DirectoryInfo[] directoryInfoList = selectedDirectory.GetDirectories();
                foreach (DirectoryInfo subDir in directoryInfoList)
                {
                        GetFileInfosIncludeSubdirectories(subDir, fileInfoReturnList);
                }
            }
            catch 
            {
            }
        }


        public void Start()
        {
            indexerQueue.StartIndexing();
        }

        public void Stop()
        {
            indexerQueue.StopIndexing();
            indexerQueue.WaitUntilStopped();
        }

        /// <summary>
        /// Replaces the queue with a new one built from current directory settings; nothing here
        /// calls StartIndexing, so Start must follow if indexing should resume.
        /// </summary>
        public void Reset()
        {
            indexerQueue.StopIndexing();
            indexerQueue.WaitUntilStopped();
            SetupIndexerQueue();
        }

        /// <summary>
        /// Any failure is rethrown as a plain Exception that carries only the original message, so
        /// callers cannot catch by the original exception type.
        /// </summary>
        public void AddNewPath(string newPath)
        {
            try
            {
                indexerQueue.AddDirectoryPath(newPath);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message.ToString());
            }
        }

        /// <summary>
        /// Raises CurrentFileChanged with this controller as sender; with no subscribers it does
        /// nothing.
        /// </summary>
        public virtual void OnCurrentFileChanged(string filePath, string action)
        {
            if (CurrentFileChanged != null)
            {
                CurrentFileChanged(this, new CurrentFileChangedEventArgs(filePath, action));
            }
        }

        public bool IsStarted
        {
            get { return indexerQueue.IsRunning; }
        }
    }
}
