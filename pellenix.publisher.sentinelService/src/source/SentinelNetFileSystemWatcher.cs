using pellenix.publisher.sentinel.system;
using System;
using System.IO;

namespace pellenix.publisher.sentinelService.source
{
    /// <summary>
    /// Connects a NetFileSystemWatcher scan to the job's delegate; every difference found by a scan
    /// is sent on as a Change event.
    /// </summary>
    public class SentinelNetFileSystemWatcher
    {
        public NetFileSystemWatcher              m_watcher;
        private AsyncFSEventSentinelCall            m_sentinelDelegate;
        private SentinelJob                         m_sentinelJob;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sentinelDelegate">Delegate to register FileSystemWatcher event.</param>
        /// <param name="sentinelJob">Sentinel job.</param>
        public SentinelNetFileSystemWatcher(AsyncFSEventSentinelCall sentinelDelegate, SentinelJob sentinelJob)
        {
            m_sentinelDelegate = sentinelDelegate;
            m_sentinelJob = sentinelJob;

            m_watcher = new NetFileSystemWatcher(m_sentinelJob);

            string path = m_sentinelJob.Settings.Basic.Source;
            if (path[path.Length - 1] != System.IO.Path.DirectorySeparatorChar)
            {
                path = path + System.IO.Path.DirectorySeparatorChar;
            }
            m_watcher.Path = path;

            // CreationTime is included here, unlike in the live watcher, because a scan compares
            // stored creation times.
            m_watcher.NotifyFilter =  NotifyFilters.Size | NotifyFilters.LastWrite | NotifyFilters.CreationTime;

            // The scan reads only the files that match Filter's masks.
            m_watcher.Filter = m_sentinelJob.Settings.Basic.FileInclude;
                

            m_watcher.IncludeSubdirectories = m_sentinelJob.Settings.Basic.IncludeSubFolders;


            m_watcher.Changed += new FileSystemEventHandler(ChangeFSEvent);
        }
        /// <summary>
        /// Function called by NetFileSystemWatcher to notify Sentinel Manager about the change.
        /// </summary>
        /// <param name="source">Event source.</param>
        /// <param name="e">FileSystemWatcher event.</param>
        public void ChangeFSEvent(object source, FileSystemEventArgs e)
        {
            m_sentinelDelegate.BeginInvoke(e, FSEventType.Change, null, null);
        }

        /// <summary>
        /// Terminate function.
        /// </summary>
        public void Terminate()
        {
            m_watcher.Terminate();

            // Blocks the caller until the scanner timer is released and no scan is running,
            // checking every 100 ms.
            while(m_watcher.CanBeDestroyed() == false)
            {
                System.Threading.Thread.Sleep(100);
            }
        }
    }
}
