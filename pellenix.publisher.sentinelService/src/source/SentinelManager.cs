using pellenix.publisher.sentinel.system;
using System;
using System.Collections.Generic;
using System.Linq;

namespace pellenix.publisher.sentinelService.source
{
    /// <summary>
    /// Class manages Sentinel jobs. It can check in database for new sentinel jobs and create new 
    /// Sentinel threads.
    /// </summary>
    public class SentinelManager
    {
        private object                                          m_sentinelJobsLocker;
        private Dictionary<long, SentinelJob>                   m_sentinelJobs;
        private bool                                            m_sentJobsUpdated = true;
        private readonly object                                 m_sentJobsUpdatedLocker = new object();
        
        private ChangeAnalyzer                                  m_changeAnalyzer;

        private Dictionary<long, Sentinel>                      m_sentinelThreads;
        private static MultiAutoResetEvent                      m_changeQueue;

        /// <summary>
        /// Locks on a dedicated object, so the getter and setter exclude one another.
        /// </summary>
        public bool SentinelJobsUpdated
        {
            get
            {
                bool    lockTaken = false;
                bool    flagCopy;
                object  lockObject = null;

                try
                {
                    lockObject = m_sentJobsUpdatedLocker;
                    System.Threading.Monitor.Enter(lockObject, ref lockTaken);

                    flagCopy = m_sentJobsUpdated;
                }
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(lockObject);
                    }
                }

                return (flagCopy);
            }

            set
            {
                bool    lockTaken = false;
                object  lockObject = null;

                try
                {
                    lockObject = m_sentJobsUpdatedLocker;
                    System.Threading.Monitor.Enter(lockObject, ref lockTaken);

                    m_sentJobsUpdated = value;
                }
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(lockObject);
                    }
                }
            }
        }

        //Gets or sets a value indicating whether class is in valid state.
        public bool IsValid { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public SentinelManager()
        {
            m_sentinelJobsLocker = new object();
            m_sentinelJobs = new Dictionary<long, SentinelJob>();
            m_sentinelThreads = new Dictionary<long, Sentinel>();
            m_changeQueue = new MultiAutoResetEvent(false);

            m_changeAnalyzer = new ChangeAnalyzer(m_sentinelJobs, m_changeQueue);

            IsValid = m_changeAnalyzer.IsValid;

            SentinelJobsUpdated = false;
        }

        /// <summary>
        /// Function to check database for new Sentinel Jobs when an update is needed.
        /// </summary>
        public void ProcessSentinelJobs()
        {
            // The database is read again only after something clears the flag; a successful load
            // that found at least one job sets it again.
            if (!SentinelJobsUpdated)
            {
                SentinelJobsUpdated = true;
                if (!UpdateSentinelJobs())
                    SentinelJobsUpdated = false;
            }
        }

        /// <summary>
        /// Terminates all Sentinel jobs on the application close.
        /// </summary>
        public void KillAllJobs()
        {
            lock (m_sentinelJobsLocker)
            {
                List<long> jobToDelete;
                // Nested lock on the same object; Monitor is reentrant, so this does not deadlock.
                lock (m_sentinelJobsLocker)
                {
                    jobToDelete = m_sentinelJobs.Keys.ToList<long>();
                }

                foreach (long jobId in jobToDelete)
                {
                    KillSentinelJob(jobId);
                }

				m_sentinelJobs.Clear();
				
				// Pending change signals are cleared together with the jobs so that no stale count
				// outlives them.
				m_changeQueue.Reset();
            }
        }

        /// <summary>
        /// Starts Analyzing jobs, waits for File changes.
        /// </summary>
        public void Start()
        {
            m_changeAnalyzer.Start();
        }

        /// <summary>
        /// Stops Analyzing jobs.
        /// </summary>
        public void Stop()
        {
            // Analysis is paused before the jobs are killed so the analyzer never picks up a queue
            // while it is being removed.
            m_changeAnalyzer.Pause();

            KillAllJobs();

            m_changeAnalyzer.Dispose();

			// The static event is disposed here, so a manager cannot be used again after Stop.
			m_changeQueue.Dispose();
        }

        /// <summary>
        /// Pauses Analyzing jobs.
        /// </summary>
        public void Pause()
        {
            m_changeAnalyzer.Pause();
            KillAllJobs();
        }

        /// <summary>
        /// Continues analyzing jobs.
        /// </summary>
        public void Continue()
        {
            NeedUpdateSetinelJobs();
        }

        /// <summary>
        /// Notify the manager that it needs to update Sentinel jobs.
        /// </summary>
        public void NeedUpdateSetinelJobs()
        {
            SentinelJobsUpdated = false;
        }

        /// <summary>
        /// Function to load a Sentinel job from database
        /// </summary>
        protected bool UpdateSentinelJobs()
        {
            bool ret = false;

            // The analyzer stays paused while the job set is rebuilt and is resumed below even if
            // loading fails.
            m_changeAnalyzer.Pause();

            try
            {
                SentinelDBManager       dbManager = new SentinelDBManager();

                // All jobs are killed before restarted jobs are processed, so the ContainsKey
                // check in ProcessRestartingSentinelJobs finds nothing left to remove.
                KillAllJobs();
                ProcessRestartingSentinelJobs(dbManager);

                dbManager.ClearDeadElements();

                dbManager.ClearDeletedJobs();

                {
                    lock (m_sentinelJobsLocker)
                    {
                        IList<SentinelJob> currentSentinelJobs = dbManager.GetActiveSentinelJobs();

                        foreach (SentinelJob job in currentSentinelJobs)
                        {
                            m_sentinelJobs.Add(job.JobId, job);
                            ProcessSingleSentinelJob(job.JobId);
                        }
                    }
                }

                // With no active jobs the result is false, so the next ProcessSentinelJobs call
                // reads the database again.
                if (m_sentinelJobs.Count > 0)
                {
                    ret = true;
                    m_changeAnalyzer.InitializeQueueSupplier();
                }

            }
            catch (Exception)
            {
                ret = false;
            }

            m_changeAnalyzer.Continue();

            return ret;
        }

        /// <summary>
        /// Checks database for sentinel jobs that needs to be restarted. for example Job Sources were renamed
        /// </summary>
        /// <param name="dbManager">SentinelDBManager that provides access to database.</param>
        protected void ProcessRestartingSentinelJobs(SentinelDBManager dbManager)
        {
            List<SentinelJob> restartedSentinelJobs = dbManager.GetRestartedSentinelJobs();

            foreach (SentinelJob sj in restartedSentinelJobs)
            {
                if (m_sentinelJobs.ContainsKey(sj.JobId))
                {
                    KillSentinelJob(sj.JobId);
                    m_sentinelJobs.Remove(sj.JobId);
                }

                dbManager.ProcessRestartedSentinelJob(sj.JobId);
            }

        }

        /// <summary>
        /// Creates a new Sentinel thread and AnalyzingQueue for specified Job Id
        /// </summary>
        /// <param name="jobId">Sentinel Job ID.</param>
        protected void ProcessSingleSentinelJob(long jobId)
        {
            try
            {
                lock (m_sentinelThreads)
                {
                    // Each job gets its own changes queue, and all queues share the single static
                    // change signal.
                    FileChangesQueue    filesChangesQueue = new FileChangesQueue(m_changeQueue);
                    Sentinel            sentinel = new Sentinel(filesChangesQueue.RegisterDelegateQueue, m_sentinelJobs[jobId]);

                    m_sentinelThreads.Add(jobId, sentinel);

                    m_changeAnalyzer.AddAnalyzingQueue(jobId, filesChangesQueue, sentinel);
                }

            }
            catch (Exception e)
            {
                m_sentinelJobs.Remove(jobId);
                SentinelServiceCore.AddEventLog(string.Format("Sentinel job {0} could not be started: {1}", jobId, e.Message), System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Terminate Sentinel Job for the mentioned Job Id
        /// </summary>
        /// <param name="jobId">Sentinel Job ID.</param>
        protected void KillSentinelJob(long jobId)
        {
            lock (m_sentinelThreads)
            {
                if (m_sentinelThreads.ContainsKey(jobId))
                {
                    // The watchers are terminated before the analyzing queue is removed, so events
                    // are no longer produced for a queue that is going away.
                    m_sentinelThreads[jobId].Terminate();
                    m_changeAnalyzer.RemoveAnalyzingQueue(jobId);
                    m_sentinelThreads.Remove(jobId);
                }
            }
        }
    }
}
