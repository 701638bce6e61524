/*
 * Drains file-system change events that per-job FileChangesQueue instances collect and that wake a
 * shared MultiAutoResetEvent, and turns them into publishing requests. A single background thread
 * runs Analyze. It calls GetNextEvent, which serves the queues in round-robin order; maps the
 * event to file paths, expanding a newly created directory into all its files when the job
 * includes subfolders; asks the SentinelJob for publishing requests; and submits each through a
 * lazily created QueueSupplier. The supplier's PublishStart and PublishComplete callbacks update
 * job counters and the database. The static s_publishingDBLock serializes submissions and
 * callbacks. The static m_canAnalyze event works as a gate around each event: Pause takes it,
 * Continue gives it back.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Configuration;
using System.Threading;
using System.Diagnostics;
using System.Linq;
using System.IO;
using pellenix.publisher.sentinel.system;
using pellenix.publisher.system;
using pellenix.publisher.service;


namespace pellenix.publisher.sentinelService.source
{
    public class ChangeAnalyzer : IDisposable
    {
        /// <summary>
        /// Static, so every instance shares it and each constructor replaces it. Analyze waits on
        /// it before each event and sets it again afterwards, so whoever holds it keeps the thread
        /// from starting the next event.
        /// </summary>
        static AutoResetEvent m_canAnalyze = null;

        /// <summary>
        /// Keyed by sentinel job id; AddAnalyzingQueue keeps its keys the same as m_sentinelList's.
        /// </summary>
        Dictionary<long, FileChangesQueue> m_fileChangesQueues;
        Dictionary<long, Sentinel> m_sentinelList;
        MultiAutoResetEvent m_changeQueueEvent;
        Thread m_analyzerThreadHandle;        
        QueueSupplier m_queueSupplier;
        Dictionary<long, SentinelJob> m_sentinelJobs;
        bool m_needStop;
        /// <summary>
        /// Index into the queue list where the next GetNextEvent scan begins.
        /// </summary>
        int m_lastQueuePos;

        public bool IsValid {get; set;}

        bool m_paused = true;
        readonly object m_pausedLock = new object();

        /// <summary>
        /// Static, so submissions and supplier callbacks of every instance run one at a time.
        /// </summary>
        static object s_publishingDBLock = new object();

                
        public ChangeAnalyzer(Dictionary<long, SentinelJob> sentinelJobs, MultiAutoResetEvent change)
        {
            // Without this connection string the constructor returns with IsValid false and every
            // field null, so the object must not be started.
            if (ConfigurationManager.ConnectionStrings["publisher_queue"] == null)
            {
                Console.Error.WriteLine("{0} - ERROR - Missing publisher_queue connection string from configuration file", DateTime.Now.ToLongTimeString());
                return;
            }

            IsValid = true;
            m_changeQueueEvent = change;
            // Created unsignaled; Start sets it before the thread runs.
            m_canAnalyze = new AutoResetEvent(false);
            m_sentinelJobs = sentinelJobs;
            m_fileChangesQueues = new Dictionary<long, FileChangesQueue>();
            m_sentinelList = new Dictionary<long, Sentinel>();
            m_analyzerThreadHandle = new Thread (Analyze);
        }

        /// <summary>
        /// Returns true at once when already paused. Otherwise it marks the analyzer paused and
        /// waits up to millisecondsTimeout (-1 waits without limit) for the gate. The analyzer
        /// thread releases the gate when it finishes its current event, and from then on the gate
        /// stays taken until Continue. Returns false when the timeout expires first.
        /// </summary>
        public bool Pause(int millisecondsTimeout = -1)
        {
			bool acquired = false;
			object pausedLock = null;
            try
            {
				// Locks on a shared object, so Pause and Continue calls exclude one another.
				Monitor.Enter(pausedLock = m_pausedLock, ref acquired);
                if (m_paused)
                {
					m_paused = true;
					return true;
                }
                m_paused = true;
            }
            finally
            {
                if (acquired)
                {
					Monitor.Exit(pausedLock);
                }
            }
			// The wait happens outside the lock, so Continue is not blocked while Pause waits.
			return m_canAnalyze.WaitOne(millisecondsTimeout);
        }

        /// <summary>
        /// Does nothing unless the analyzer is paused; otherwise it clears the flag and sets the
        /// gate so the analyzer thread can take the next event.
        /// </summary>
        public void Continue()
		{
			bool acquired = false;
			object pausedLock = null;
			try
			{
				Monitor.Enter(pausedLock = m_pausedLock, ref acquired);
				if (!m_paused) 
				{
					return;
				}
				m_paused = false;
			}
			finally
			{
				if (acquired)
				{
					Monitor.Exit(pausedLock);
				}
			}
			m_canAnalyze.Set();
        }

        /// <summary>
        /// Opens the gate and starts the thread; a call while the thread is running does nothing.
        /// </summary>
        public void Start()
        {
            if (m_analyzerThreadHandle.IsAlive) 
			{
                return;
            }
            m_paused = false;
            m_needStop = false;
            m_canAnalyze.Set();
            m_analyzerThreadHandle.Start();             
        }

        /// <summary>
        /// Pause(5000) waits until the thread is between events. Then m_needStop is set, the change
        /// event is set so a thread blocked in GetNextEvent wakes and sees the flag, and Continue
        /// releases the gate. If the pause times out, these steps are skipped and only the supplier
        /// is disposed; a thread still alive afterwards is logged and aborted.
        /// </summary>
        public void Dispose()
        {
            if (m_analyzerThreadHandle != null)
            {
                if (Pause(5000))
                {
                    m_needStop = true;
                    m_changeQueueEvent.Set();
                    Continue();
                    m_canAnalyze.Dispose();
                }
                // The supplier is created lazily, so it is null if no event ever arrived.
                if (m_queueSupplier != null)
                {
                    m_queueSupplier.Dispose();
                }
                if (m_analyzerThreadHandle.IsAlive)
                {
                    Console.WriteLine("ChangeAnalyzer thread wasn't disposed and should be aborted.");
                    SentinelServiceCore.AddEventLog("ChangeAnalyzer thread wasn't disposed and should be aborted.", EventLogEntryType.Error);
                    m_analyzerThreadHandle.Abort();
                }
            }
        }

        /// <summary>
        /// A job id present in either dictionary leaves both unchanged, so duplicates are ignored
        /// and the first queue and sentinel are kept.
        /// </summary>
        public void AddAnalyzingQueue(long jobId, FileChangesQueue associateQueue, Sentinel sentinelObject)
        {	
            if ((!m_fileChangesQueues.ContainsKey(jobId)) && (!m_sentinelList.ContainsKey(jobId)))
            {
                m_fileChangesQueues.Add(jobId, associateQueue);
                m_sentinelList.Add(jobId, sentinelObject);
            }
        }

        /// <summary>
        /// Removes the id from both dictionaries; an unknown id is ignored.
        /// </summary>
        public void RemoveAnalyzingQueue(long jobId)
        {
            if (m_fileChangesQueues.ContainsKey(jobId))
            {
                m_fileChangesQueues.Remove(jobId);
            }

            if (m_sentinelList.ContainsKey(jobId))
            {
                m_sentinelList.Remove(jobId);
            }
        }

        /// <summary>
        /// Creates the supplier only once and subscribes both callbacks, so each event is raised to
        /// one handler.
        /// </summary>
        public void InitializeQueueSupplier()
        {
            if (m_queueSupplier == null)
            {
                m_queueSupplier = new QueueSupplier("Sentinel");
                m_queueSupplier.PublishStart += QueuePublishStart;
                m_queueSupplier.PublishComplete += QueuePublishComplete;
            }
        }

        #region Protected methods

        /// <summary>
        /// Runs on the analyzer thread until m_needStop is set. GetNextEvent blocks on the change
        /// event and returns null when the scan found nothing, in which case the loop simply waits
        /// again.
        /// </summary>
        protected void Analyze()
        {
            FileSystemChange searchingEvent = null;
            long jobId = -1;
            while (!m_needStop)
            {                
                if ((searchingEvent = GetNextEvent(out jobId)) != null)
                {
                    InitializeQueueSupplier();                    
                    try
                    {
                        // The gate is held from here until the finally below sets it, so Pause can
                        // complete only between events.
                        if (m_canAnalyze.WaitOne())
                        {
                            try
                            {
                                if (!m_sentinelJobs.ContainsKey(jobId))
                                {
                                    // Events of a job no longer in the job dictionary are dropped.
                                    // The gate is set here and again by the finally; an
                                    // AutoResetEvent does not count signals, so the gate stays
                                    // open once.
                                    m_canAnalyze.Set();
                                    continue;
                                }

                                SentinelJob sentinelJob = m_sentinelJobs[jobId];
                                List<string> FileNames = new List<string>();

                                switch (searchingEvent.m_fsType)
                                {
                                    case FSEventType.Rename:
                                        // For a rename, only the new full path is analyzed.
                                        FileNames.Add(((RenamedEventArgs)searchingEvent.m_sfEvent).FullPath);
                                        break;
                                    case FSEventType.Create:
                                    case FSEventType.Change:
                                    case FSEventType.Delete:
                                        FileSystemEventArgs e = (FileSystemEventArgs)searchingEvent.m_sfEvent;                                        
                                        FileNames.Add(e.FullPath);
                                        break;
                                    default:
                                        m_canAnalyze.Set();
                                        continue;
                                }

                                // Check if is directory creation event and inject Files in directory if subdir selection is enabled
                                if (searchingEvent.m_fsType == FSEventType.Create)
                                {                                    
                                    bool isDirectory = false;
                                    string directoryName = string.Empty;

                                    try
                                    {
                                        FileSystemEventArgs e = (FileSystemEventArgs)searchingEvent.m_sfEvent;                                        
                                        directoryName = e.FullPath;                                        
                                        // Throws if the path no longer exists, e.g. the file was
                                        // created and removed before this event was handled; the
                                        // event is then skipped.
                                        isDirectory = (File.GetAttributes(directoryName) & FileAttributes.Directory) == FileAttributes.Directory;
                                    }
                                    catch
                                    {
                                        m_canAnalyze.Set();
                                        continue;
                                    }

                                    // The created directory's own path is replaced by every file
                                    // found beneath it. On a scan failure the list keeps the
                                    // directory path.
                                    if (isDirectory && m_sentinelList.ContainsKey(searchingEvent.m_jobID) && sentinelJob.Settings.Basic.IncludeSubFolders)
                                    {
                                        try                                    
                                        {
                                            DirectoryInfo directory = new DirectoryInfo(directoryName);
                                            ICollection<string> directoryFiles = GetDirectoryFiles(directory);
                                            FileNames.Clear();
                                            FileNames.AddRange(directoryFiles);
                                        }
                                        catch (Exception ex)
                                        {
                                            WriteExceptionToLog("Analyze/Scanning sub-dirs", ex, EventLogEntryType.Error);
                                        }
                                    }
                                }
                                // Publish jobs
                                ICollection<SentinelPubJobRequest> pubJobs = sentinelJob.GetPublishingJobs(FileNames, true);

                                System.Collections.IEnumerator pubJobEnum = pubJobs.GetEnumerator();
                                pubJobEnum.Reset();
                                // Stops submitting the remaining requests as soon as a stop is
                                // requested.
                                while (pubJobEnum.MoveNext() && !m_needStop)                                
                                {
                                    PublishJob(sentinelJob, pubJobEnum.Current as SentinelPubJobRequest);
                                }                                
                            }
                            catch (Exception e)
                            {
                                string dStr = string.Format("Exception while try to publish: {0}", e.Message + (e.InnerException == null ? "" : e.InnerException.Message));
                                Console.WriteLine(dStr);
                                SentinelServiceCore.AddEventLog(dStr, EventLogEntryType.Error);
                            }
                            finally
                            {
                                m_canAnalyze.Set();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        string dStr = string.Format("Exception occurred in Analyze thread: {0}", e.Message + (e.InnerException == null ? "" : e.InnerException.Message));
                        Console.WriteLine(dStr);
                        SentinelServiceCore.AddEventLog(dStr, EventLogEntryType.Error);
                    }
                }                
            }
        }

        /// <summary>
        /// Waits for the shared change event, then looks for an event starting at the saved
        /// position. Keys and Values of a Dictionary enumerate in the same order, so index i pairs
        /// a job id with its queue. It returns null with id -1 when there are no queues or every
        /// queue is empty. Example with 3 queues, m_lastQueuePos 2, queue 2 empty and queue 0
        /// holding an event: the scan wraps to 0, dequeues there, returns job id sentinelIds[0] and
        /// stores 1 as the next start.
        /// </summary>
        protected FileSystemChange GetNextEvent(out long sentinelJobId)
        {
            sentinelJobId = -1;
            bool isEmpty = true;
            m_changeQueueEvent.WaitOne();                

            FileSystemChange nextEvent = null;
            int numQueues = m_fileChangesQueues.Count;
            List<long> sentinelIds = m_fileChangesQueues.Keys.ToList();
            List<FileChangesQueue> queues = m_fileChangesQueues.Values.ToList();
            // A saved position past the end, e.g. after a queue was removed, restarts the scan at
            // 0.
            int startPos = m_lastQueuePos < numQueues ? m_lastQueuePos : 0;
            isEmpty = numQueues <= 0;
            // Loops while any queue seems non-empty; a full round with every queue empty ends
            // the search.
            int emptyCount = 0;
            while (!isEmpty)
            {                
                if (queues[startPos].IsEmpty)
                {
                    if (startPos < queues.Count - 1)
                    {
                        startPos++;                        
                    }
                    else
                    {
                        startPos = 0;
                    }
                    if (++emptyCount >= numQueues) break;
                    continue;
                }
                else
                {
                    // If another reader emptied the queue after the IsEmpty check, this returns
                    // null and the loop checks the same queue again.
                    nextEvent = queues[startPos].GetNextFSEvent();
                    if (nextEvent != null)
                    {
                        isEmpty = true;
                        sentinelJobId = sentinelIds[startPos];
                    }
                }
            }

            // The next call starts at the queue after this one.
            m_lastQueuePos = startPos + 1;
            return nextEvent;
        }

        /// <summary>
        /// Collects the full paths of all files under di, depth first. If listing the files fails,
        /// it returns an empty list. If listing the subfolders fails, it returns the files of this
        /// folder only. A stop request ends the descent early.
        /// </summary>
        protected ICollection<string> GetDirectoryFiles(DirectoryInfo di)
        {
            List<string> directoryFiles = new List<string>();
            List<FileInfo> allFiles = new List<FileInfo>();
            List<DirectoryInfo> allDirectories = new List<DirectoryInfo>();

            try
            {
                allFiles = di.GetFiles().ToList<FileInfo>();
            }
            catch (Exception e)
            {
                WriteExceptionToLog("ChangeAnalyzer/GetDirectoryFiles files retrieving", e);
                return directoryFiles;
            }

            foreach (FileInfo file in allFiles)
            {
                // Skips entries that vanished between the listing and this check.
                if (file.Exists)
                {
                    directoryFiles.Add(file.FullName);
                }
            }

            try
            {
                allDirectories = di.GetDirectories().ToList<DirectoryInfo>();
            }
            catch (Exception e)
            {
                WriteExceptionToLog("ChangeAnalyzer/GetDirectoryFiles sub-folders scan", e);
                return directoryFiles;
            }

            for (int i = 0; i < allDirectories.Count && !m_needStop; i++)
            {
                directoryFiles.AddRange(GetDirectoryFiles(allDirectories[i]));
            }            

            return directoryFiles;
        }

        /// <summary>
        /// Inside the shared lock, submits one request to the queue and records it: counters are
        /// incremented and saved first, then the request row is stored. A queue id of -1 is
        /// recorded with status Failed. Returns what ReflectPublishJobInDb returns, or false on any
        /// exception.
        /// </summary>
        protected bool PublishJob(SentinelJob sentinelJob, SentinelPubJobRequest publishingJob)
        {
            bool success = false;
            int priorityValue;
            
            lock (s_publishingDBLock)
            {
                try
                {                    
                    //Check JobPriority
                    switch (sentinelJob.Settings.Basic.Priority)
                    {
                        // High maps to 10000 and Urgent to 20000; every other priority maps to 1.
                        case PriorityValue.High:
                            priorityValue = 10000;
                            break;

                        case PriorityValue.Urgent:
                            priorityValue = 20000;
                            break;

                        default:
                            priorityValue = 1;
                            break;
                    }

                    // Add job to queue where Job's priority would be the computed priority value
                    long queuePublishingId = m_queueSupplier.AddRequest(publishingJob.XML, sentinelJob.JobId, sentinelJob.PublishTime, priorityValue);
                    
                    SentinelDBManager sentinelDataAccess = new SentinelDBManager();

                    sentinelJob.LastPublishingCount++;
                    sentinelJob.PendingPublishingCount++;
                    sentinelJob.NthCurrentPubJob++;
                    sentinelDataAccess.UpdateCounters(sentinelJob.JobId, sentinelJob.LastPublishingCount, sentinelJob.PendingPublishingCount, sentinelJob.NthCurrentPubJob);

                    // Store Publish job in Database
                    success = sentinelDataAccess.ReflectPublishJobInDb(queuePublishingId,
                                                                                sentinelJob.JobId,
                                                                                publishingJob.PublishingElementId,
                                                                                (queuePublishingId != -1) ? (short)RequestStatus.Submitted : (short)RequestStatus.Failed);
                }
                catch (Exception e)
                {
                    WriteExceptionToLog("ChangeAnalyzer/PublishJob try publish", e);
                }
            }
            
            return success;
        }

        /// <summary>
        /// Builds "place: message inner" with an empty inner part when there is none, e.g. "X:
        /// Access denied " with a trailing space, and writes it through the service's event log at
        /// the given level.
        /// </summary>
        protected static void WriteExceptionToLog(string place, Exception e, EventLogEntryType type = EventLogEntryType.Error)
        {
            string innerMessage = e.InnerException == null ? string.Empty : e.InnerException.Message;
            string message = string.Format("{0}: {1} {2}", place, e.Message, innerMessage);
            CENTROSentinelService.AddEventLog(message, type, "CENTRO Sentinel Service");
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Supplier callback for a finished request. It records the result in the database even
        /// when the sentinel id is unknown (-1) and counts a success or failure on the job only for
        /// ids above 0. A job id missing from the dictionary throws inside the try and is logged.
        /// </summary>
        void QueuePublishComplete(QueueSupplier queue, long jobId, long externalId, PublishingServiceResult jobRes)
        {
            lock (s_publishingDBLock)
            {
                try
                {
                    // The format arguments are numbered out of order: {1} is the request id and
                    // {2} is the external id.
                    Console.Out.WriteLine("{0} - Sentinel:{2} Request [{1}] {3} - (File: {4})",
                                            DateTime.Now.ToLongTimeString(), jobId, externalId,
                                            jobRes.Result ? "completed" : "failed",
                                            jobRes.Result ? Path.GetFileName(jobRes.Destination) : "none");

                    // Update PublishingResults table
                    SentinelDBManager sentinelDbManager = new SentinelDBManager();
                    int sentinelId = sentinelDbManager.GetSentinelJobIdByResultId(jobId);
                    if (sentinelId == -1)
                    {
                        Console.Out.WriteLine("{0} - warning - could not retrieve sentinel ID for request {1}", DateTime.Now.ToLongTimeString(), jobId);
                    }

                    sentinelDbManager.QueuePublishComplete(jobId, jobRes, sentinelId);
                    if (sentinelId > 0)
                    {
                        SentinelJob sj = m_sentinelJobs [sentinelId];
						if (jobRes.Result)
						{
							sj.SuccessCount++;
						}
						else
						{
							sj.FailCount++;
						}	
                    }					
                }
                catch (Exception e)
                {
                    WriteExceptionToLog("ChangeAnalyzer/QueuePublishComplete on publish complete", e);
                }                
            }
        }

        /// <summary>
        /// Supplier callback for a request that started. It records the start in the database and
        /// lowers the job's pending count without going below 0. When the job can't be found, it
        /// logs a warning whose text depends on whether the id was not positive, the dictionary was
        /// empty, or the id was missing.
        /// </summary>
        void QueuePublishStart(QueueSupplier queue, long jobId)
        {
            lock (s_publishingDBLock)
            {
                try
                {
                    string dStr;

                    // Update PublishingResults table
                    SentinelDBManager sentinelDbManager = new SentinelDBManager();
                    int sentinelId = sentinelDbManager.GetSentinelJobIdByResultId(jobId);
                    if (sentinelId == -1)
                    {
                        Console.Out.WriteLine("{0} - warning - could not retrieve sentinel ID for request {1}", DateTime.Now.ToLongTimeString(), jobId);
                    }

                    sentinelDbManager.QueuePublishStart(jobId, sentinelId);

                    if ((sentinelId > 0) && (m_sentinelJobs.Count > 0) && (m_sentinelJobs.ContainsKey(sentinelId)))
                    {
                        SentinelJob sj = m_sentinelJobs[sentinelId];
                        if (sj.PendingPublishingCount > 0)
                        {
                            sj.PendingPublishingCount--;
                        }
                        else
                        {
                            sj.PendingPublishingCount = 0;
                        }
                    }
                    else if (sentinelId <= 0)
                    {
                        dStr = string.Format("Sentinel Job Analyzer detect an Own dead Publishing Job in Queue [ID={0}], marked as In Progress", jobId);
                        CENTROSentinelService.AddEventLog(dStr, EventLogEntryType.Warning, "CENTRO Sentinel Service database");
                    }
                    else if (m_sentinelJobs.Count == 0)
                    {
                        dStr = string.Format("Sentinel Job Analyzer detect not initialized or empty Active Sentinel Job dictionary");
                        CENTROSentinelService.AddEventLog(dStr, EventLogEntryType.Warning, "CENTRO Sentinel Service database");
                    }
                    else if (!m_sentinelJobs.ContainsKey(sentinelId))
                    {
                        dStr = string.Format("Sentinel Job Analyzer detect an Own dead Publishing Job in Queue [ID={0}, SID={1}], marked as In Progress", jobId, sentinelId);
                        CENTROSentinelService.AddEventLog(dStr, EventLogEntryType.Warning, "CENTRO Sentinel Service database");
                    }
                }
                catch (Exception e)
                {
                    WriteExceptionToLog("ChangeAnalyzer/QueuePublishStart on publish start", e);
                }
            }
        }
        #endregion
    }
}
