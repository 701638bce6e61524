/*
 * Forwards live FileSystemWatcher notifications for a job's source folder to the sentinel
 * delegate, tagged with the matching FSEventType. The watcher is created only for jobs with an
 * Interval below 1 that are not RunOnlyOnce. Handlers pass the event arguments through unchanged,
 * and Terminate stops and disposes the watcher.
 */
using pellenix.publisher.sentinel.system;
using System.IO;

namespace pellenix.publisher.sentinelService.source
{
    public class SentinelFileSystemWatcher
    {
        FileSystemWatcher       watcher;
        AsyncFSEventSentinelCall   m_sentinelDelegate;
        SentinelJob             m_sentinelJob;

        public SentinelFileSystemWatcher(AsyncFSEventSentinelCall sentinelDelegate, SentinelJob sentinelJob)
        {
            m_sentinelJob = sentinelJob;
            // An Interval of 0 or less selects live watching; other jobs get no watcher at all.
            if (m_sentinelJob.Settings.Basic.Interval < 1 && 
                m_sentinelJob.Settings.Advanced.RunOnlyOnce == false)
            {
                m_sentinelDelegate = sentinelDelegate;
                watcher = new FileSystemWatcher();

                // 64 KB is the largest buffer FileSystemWatcher accepts, leaving the most room
                // before a burst of changes overflows it.
                watcher.InternalBufferSize = 64*1024;

                string path = m_sentinelJob.Settings.Basic.Source;
                // Source must be non-empty, since its last character is read to decide on the
                // trailing separator.
                if (path[path.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                {
                    path = path + System.IO.Path.DirectorySeparatorChar;
                }
                watcher.Path = path;

                // Without CreationTime, a change to that time alone raises no Changed.
                // DirectoryName makes folder creation, renames and deletions raise events too.
                watcher.NotifyFilter =  NotifyFilters.FileName | 
                                        NotifyFilters.DirectoryName | 
                                        NotifyFilters.Size | 
                                        NotifyFilters.LastWrite;
                watcher.IncludeSubdirectories = m_sentinelJob.Settings.Basic.IncludeSubFolders;
  
                watcher.Created += new FileSystemEventHandler(CreateFSEvent);
                watcher.Changed += new FileSystemEventHandler(ChangeFSEvent);
                watcher.Renamed += new RenamedEventHandler(RenameFSEvent);
                watcher.Deleted += new FileSystemEventHandler(DeleteFSEvent);

                // Enabled only after all four handlers are attached, so no early event goes
                // unhandled.
                watcher.EnableRaisingEvents = true;
            }
        }

        public void CreateFSEvent(object source, FileSystemEventArgs e)
        {
            // The delegate is invoked on the watcher's event thread, so events are queued in
            // the order they are raised.
            m_sentinelDelegate(e, FSEventType.Create);
        }

        public void ChangeFSEvent(object source, FileSystemEventArgs e)
        {
            m_sentinelDelegate(e, FSEventType.Change);
        }

        /// <summary>
        /// The RenamedEventArgs travels as object and keeps both the old and the new name.
        /// </summary>
        public void RenameFSEvent(object source, RenamedEventArgs e)
        {
            m_sentinelDelegate(e, FSEventType.Rename);
        }

        public void DeleteFSEvent(object source, FileSystemEventArgs e)
        {
            m_sentinelDelegate(e, FSEventType.Delete);
        }

        public void Terminate()
        {
            try
            {
                // A job that never got a watcher leaves this null, so Terminate does nothing;
                // errors while stopping are ignored.
                if (watcher != null)
                {
                    watcher.EnableRaisingEvents = false;

                    watcher.Dispose();
                }
            }
            catch
            {

            }
        }

    }
}
