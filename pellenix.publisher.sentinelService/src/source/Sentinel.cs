using pellenix.publisher.sentinel.system;
using System;

namespace pellenix.publisher.sentinelService.source
{
    /// <summary>
    /// Delegate that notifies FileSystemWatcher events.
    /// </summary>
    /// <param name="sfEvent">Event data.</param>
    /// <param name="sfType">Event Type.</param>
    public delegate void AsyncFSEventSentinelCall(object sfEvent, FSEventType sfType);

    /// <summary>
    /// Delegate that notifies Sentinel Manager about FileSystemWatcher Event. It registers event in specified 
    /// ChangesQueue
    /// </summary>
    /// <param name="sfEvent">FileSystemEvent data.</param>
    public delegate void AsyncRegisterFSEventQueueCall(object sfEvent);

    /// <summary>
    /// Class to encapsulate FileSystemWatcher events.
    /// </summary>
    public class Sentinel
    {
        public AsyncFSEventSentinelCall         m_sentinelDelegate;
        protected AsyncRegisterFSEventQueueCall m_registerDelegateQueue;
        protected SentinelJob                   m_sentinelJob;

        protected SentinelFileSystemWatcher     m_fsw = null;
        protected SentinelNetFileSystemWatcher  m_nfsw = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="registerDelegateQueue">Delegate to call to register the event in Changes queue.</param>
        /// <param name="sentinelJob">Sentinel job.</param>
        public Sentinel(AsyncRegisterFSEventQueueCall registerDelegateQueue, SentinelJob sentinelJob)
        {
            m_registerDelegateQueue = registerDelegateQueue;
            m_sentinelDelegate = new AsyncFSEventSentinelCall(FSEvent);
            m_sentinelJob = sentinelJob;

            m_fsw = new SentinelFileSystemWatcher(m_sentinelDelegate, sentinelJob);
            // The timed scanner is always created; the live watcher is active only for jobs with
            // no scan interval.
            m_nfsw = new SentinelNetFileSystemWatcher(m_sentinelDelegate, sentinelJob);
        }

        /// <summary>
        /// Function called by FileSystemWatcher to registed the event in Changes queue.
        /// </summary>
        /// <param name="sfEvent">FileSystemEvent data.</param>
        /// <param name="sfType">FileSystemWatcher event type.</param>
        public void FSEvent(object sfEvent, FSEventType sfType)
        {
            FileSystemChange change = new FileSystemChange(sfEvent, sfType, m_sentinelJob.JobId);
            // Queued on the caller's thread, so changes reach the queue in the order they are raised.
            this.m_registerDelegateQueue(change);
        }

        /// <summary>
        /// Terminates current FileSystemWatcher.
        /// </summary>
        public void Terminate()
        {
            // The scanner is stopped first; its Terminate blocks until any running scan has
            // finished.
            m_nfsw.Terminate();
            m_fsw.Terminate();
        }

    }
}
