/*
 * Holds one sentinel job's file-system changes in a thread-safe FIFO. RegisterFSEvent, also
 * exposed as the RegisterDelegateQueue delegate, enqueues a change and sets the shared change
 * event, which wakes the analyzer. GetNextFSEvent dequeues the oldest change or returns null.
 * Count and IsEmpty are snapshots that other threads can change at any moment.
 */
using System.Collections.Concurrent;

namespace pellenix.publisher.sentinelService.source
{
	public class FileChangesQueue: IFileSystemEvents
	{
        #region Private fields

        ConcurrentQueue<FileSystemChange> m_eventsQueue;      
        MultiAutoResetEvent m_change;
        #endregion

        #region Properties
        public AsyncRegisterFSEventQueueCall RegisterDelegateQueue {get;set;}
        public long Count
        {
            get { return m_eventsQueue.Count; }
        }
        #endregion

        #region Constructors

        public FileChangesQueue(MultiAutoResetEvent change)
		{
            m_eventsQueue = new ConcurrentQueue<FileSystemChange>();      
            RegisterDelegateQueue = RegisterFSEvent;
            m_change = change;
		}
        #endregion

        #region Public methods

        public void RegisterFSEvent(object sfEvent)
        {            
            // The object must be a FileSystemChange, or the cast throws. The change event is set
            // only after the change is queued, so a woken reader can find it.
            m_eventsQueue.Enqueue((FileSystemChange)sfEvent);
            m_change.Set();
        }

        public FileSystemChange GetNextFSEvent()
        {
            FileSystemChange fsEvent;

            if (!m_eventsQueue.TryDequeue(out fsEvent)) { return null; }

            return fsEvent;            
        }

        #endregion

        #region Public properties

        public bool IsEmpty
        {
            get { return m_eventsQueue.IsEmpty; }
        }

        #endregion
	}
}
