/*
 * Runs the publishing service as two timer cycles over a queue database. The live cycle first
 * registers a session, retrying on each tick until that works. From then on, every tick adopts the
 * database's interval, collects publishing processes that ended or must be killed, starts new ones
 * up to the concurrency limit and runs an hourly cleanup. Each job is written to a work-folder
 * file, published by the external core process into a result file, and passed through the
 * configured plug-ins before the start and after the finish. The heartbeat cycle reports the
 * service alive once the session exists. Start, Pause, Continue and Stop drive both timers.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using pellenix.publisher.service.system;
using pellenix.publisher.system;

namespace pellenix.publisher.service
{
    /// <summary>
    /// The publisher engine: a live cycle that takes queued jobs (up to the concurrency setting),
    /// runs the publishing core per job (job-description file in, result file out), runs the
    /// plug-ins before and after publishing and saves the result; a heartbeat timer; cleanup of
    /// old completed jobs. Both cycles re-read their intervals from the database on each tick.
    /// </summary>
    public class ServiceCore
    {
        #region Private fields
        private QueueConsumer m_queue;
        /// <summary>
        /// Created by Start and set back to null by Stop, so Pause and Continue need a started
        /// core.
        /// </summary>
        protected System.Timers.Timer m_publisherLiveCycleTimer;
        protected int m_publisherLiveCycleFrequency;
        /// <summary>
        /// Set while a live tick runs. A tick that fires during another one returns at once, and
        /// Stop waits for the flag to clear.
        /// </summary>
        protected bool m_isInsideLiveTimer;
        protected System.Timers.Timer m_publisherHeartbeatTimer;
        protected int m_publisherHeartbeatFrequency;
        protected bool m_isInsideHeartbeatTimer;
        /// <summary>
        /// True until the live cycle has registered a session; while it is true, the heartbeat
        /// sends no beat and no job is taken.
        /// </summary>
        protected bool m_firstTimer = true;
        /// <summary>
        /// MinValue makes the first completed tick attempt a cleanup.
        /// </summary>
        protected DateTime m_lastCleanup = DateTime.MinValue;
        /// <summary>
        /// Holds each running job's description and result files, named after the job id.
        /// </summary>
        protected string m_workFolder;
        // running publishing processes and the jobs they publish
        protected List<PubCoreProcess> m_processes = new List<PubCoreProcess>();
        /// <summary>
        /// Keyed by job id. An entry lives from the moment its job is taken until FinishJob,
        /// whether or not its process started.
        /// </summary>
        protected Dictionary<long, PublishingJob> m_jobs = new Dictionary<long, PublishingJob>();
        // plug-ins of the configuration's plugins section with the time they run at
        protected List<KeyValuePair<IPublishingAction, ActionBase.ExecutionTime>> m_plugins = new List<KeyValuePair<IPublishingAction, ActionBase.ExecutionTime>>();
        /// <summary>Non-null in console mode (-startasapp): Stop sets it, and no Event Log is written.</summary>
        private static AutoResetEvent m_resEvent;
        /// <summary>
        /// Lets only one heartbeat call run at a time; a tick that can't take the lock skips that
        /// beat.
        /// </summary>
        object m_lockOnHeartBeat = new Object();
        #endregion

        /// <summary>
        /// Reads the publisher_queue connection string, which must exist, and loads the plug-ins
        /// once; the timers are created only by Start.
        /// </summary>
        public ServiceCore()
        {
            m_resEvent = null;
            m_publisherLiveCycleFrequency = 1;
            m_publisherHeartbeatFrequency = 30;
            m_queue = new QueueConsumer(ConfigurationManager.ConnectionStrings["publisher_queue"].ConnectionString);
            m_workFolder = Path.Combine(Path.GetTempPath(), "CENTROPublisherService");
            LoadPlugins();
        }

        #region Public methods
        /// <summary>
        /// Console mode: the caller can wait on the event until Stop, and a non-null event turns
        /// off Event Log writes.
        /// </summary>
        public void Start(AutoResetEvent resEvent)
        {
            m_resEvent = resEvent;
            Start();
        }

        public void Start()
        {
            Log("New instance of Publisher ServiceCore created", EventLogEntryType.Information);
            Directory.CreateDirectory(m_workFolder);
            // Both cycles start at one second; their first ticks replace this with the intervals
            // stored in the database.
            m_firstTimer = true;
            m_publisherHeartbeatFrequency = 1;
            m_publisherLiveCycleFrequency = 1;

            InitializeLiveCycle();
            Log("Publisher ServiceCore Live cycle is now active.", EventLogEntryType.Information);
            InitializeHeartbeat();
            Log("Publisher ServiceCore Heartbeat cycle is now active.", EventLogEntryType.Information);
        }

        /// <summary>Stops both cycles; publishing processes still running are left to end.</summary>
        public void Stop()
        {
            Console.Out.WriteLine("Live cycle of ServiceCore is stopping");
            // The timers stop first so that no new tick begins; the loop then waits for a tick
            // already running before the timers are dropped.
            m_publisherHeartbeatTimer.Stop();
            m_publisherLiveCycleTimer.Stop();
            while (m_isInsideLiveTimer || m_isInsideHeartbeatTimer)
            {
                Thread.Sleep(100);
            }
            m_publisherLiveCycleTimer = null;
            m_publisherHeartbeatTimer = null;
            Log("Live cycle of Publisher ServiceCore has being stopped", EventLogEntryType.Information);

            if (m_resEvent != null)
            {
                // Releases the console host that waits on this event.
                m_resEvent.Set();
            }
        }

        public void Pause()
        {
            // Disabling only prevents new ticks; a tick already running still finishes.
            m_publisherLiveCycleTimer.Enabled = false;
            m_publisherHeartbeatTimer.Enabled = false;
            Log("Live cycle of Publisher ServiceCore has being paused", EventLogEntryType.Information);
        }

        public void Continue()
        {
            // The next live tick registers a session again before any job is taken or any
            // heartbeat sent.
            m_firstTimer = true;
            m_publisherLiveCycleTimer.Enabled = true;
            m_publisherHeartbeatTimer.Enabled = true;
            Log("Live cycle of Publisher ServiceCore has being resumed", EventLogEntryType.Information);
        }

        public static void AddEventLog(string eventLog, EventLogEntryType eventType = EventLogEntryType.Information)
        {
            // In console mode nothing goes to the Event Log; Log still prints the text to the
            // console.
            if (m_resEvent != null)
            {
                return;
            }
            try
            {
                EventLog ev = new EventLog("Pellenix CENTRO", ".", "CENTRO Publisher Service Core");
                ev.WriteEntry(eventLog, eventType);
            }
            catch
            {
                // Any failure to create or write the entry only prints a note, so logging never
                // throws.
                Console.WriteLine("Problems with EventLog. Can't add event to log.");
            }
        }
        #endregion

        #region Private methods
        private static void Log(string text, EventLogEntryType type)
        {
            // The time prefix goes only on the console line.
            string line = string.Format("{0} - {1}", DateTime.Now.ToLongTimeString(), text);
            AddEventLog(text, type);
            Console.Out.WriteLine(line);
        }

        /// <summary>Loads each plug-in assembly of the plugins section (file relative to the service) and creates its publishing actions.</summary>
        private void LoadPlugins()
        {
            PellenixSettingsSection section = ConfigurationManager.GetSection("pellenixSettings") as PellenixSettingsSection;
            if (section == null)
                return;
            foreach (PluginConfigElement plugin in section.Plugins)
            {
                try
                {
                    // A relative plug-in path is resolved against the service's own folder rather
                    // than the current directory.
                    string file = Path.IsPathRooted(plugin.File) ? plugin.File : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, plugin.File);
                    Assembly assembly = Assembly.LoadFrom(file);
                    // Each concrete type implementing IPublishingAction becomes one instance, and
                    // all of them share the entry's run time. If creating one throws, the rest of
                    // that assembly is skipped, but instances already created stay loaded.
                    foreach (Type type in assembly.GetTypes().Where(t => typeof(IPublishingAction).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface))
                    {
                        IPublishingAction action = (IPublishingAction)Activator.CreateInstance(type);
                        m_plugins.Add(new KeyValuePair<IPublishingAction, ActionBase.ExecutionTime>(action, plugin.When));
                        Log(string.Format("Plug-in {0} ({1}) loaded, runs {2}", type.FullName, action.Description, plugin.When), EventLogEntryType.Information);
                    }
                }
                catch (Exception ex)
                {
                    Log(string.Format("Plug-in {0} can't be loaded: {1}", plugin.Assembly, ex.Message), EventLogEntryType.Error);
                }
            }
        }

        private IEnumerable<IPublishingAction> PluginsAt(ActionBase.ExecutionTime when)
        {
            // A plug-in set to AllEmails runs at both points, once before publishing and once
            // after.
            return m_plugins.Where(p => p.Value == when || p.Value == ActionBase.ExecutionTime.AllEmails).Select(p => p.Key);
        }

        private void InitializeLiveCycle()
        {
            m_publisherLiveCycleTimer = new System.Timers.Timer();
            m_publisherLiveCycleTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnPublishLiveCycleOnTimed);
            // The frequencies are in seconds and the timer takes milliseconds, e.g. 1 gives 1000.
            m_publisherLiveCycleTimer.Interval = m_publisherLiveCycleFrequency * 1000;
            m_publisherLiveCycleTimer.Start();
        }

        private void InitializeHeartbeat()
        {
            m_publisherHeartbeatTimer = new System.Timers.Timer();
            m_publisherHeartbeatTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnHeartbeatOnTimed);
            m_publisherHeartbeatTimer.Interval = m_publisherHeartbeatFrequency * 1000;
            m_publisherHeartbeatTimer.Start();
        }

        private void OnPublishLiveCycleOnTimed(object source, System.Timers.ElapsedEventArgs e)
        {
            // Timer ticks run on pool threads and can overlap when a tick lasts longer than the
            // interval; the flag drops the overlapping ones.
            if (m_isInsideLiveTimer)
            {
                return;
            }
            m_isInsideLiveTimer = true;
            try
            {
                if (m_firstTimer)
                {
                    // until the session is registered, every tick retries and publishes nothing
                    if (!m_queue.InitializeSessionInDB())
                    {
                        Console.Out.WriteLine("{0} - LiveCycle: can't open a session in the queue database", DateTime.Now.ToLongTimeString());
                        return;
                    }
                    m_firstTimer = false;
                    Log("Publishing live cycle successfully connected to the queue database", EventLogEntryType.Information);
                }

                // A zero or negative value from the database keeps the current interval.
                int liveCycleFrequency = m_queue.LiveCycleInterval;
                if (liveCycleFrequency > 0 && liveCycleFrequency != m_publisherLiveCycleFrequency)
                {
                    m_publisherLiveCycleFrequency = liveCycleFrequency;
                    m_publisherLiveCycleTimer.Interval = m_publisherLiveCycleFrequency * 1000;
                }

                // Finished processes are collected before new jobs are taken, so their slots count
                // as free in the same tick.
                CompleteFinishedJobs();
                StartWaitingJobs();

                // old completed jobs are cleaned up once an hour, by the cleanup setting
                if (DateTime.UtcNow - m_lastCleanup > TimeSpan.FromHours(1) && m_queue.CleanupComplete().HasValue)
                {
                    // Only a cleanup that returns a value restarts the hour; otherwise the next
                    // tick tries again.
                    m_lastCleanup = DateTime.UtcNow;
                }
            }
            catch (Exception ex)
            {
                // An error ends only this tick. The next tick starts over, and a session already
                // registered stays registered.
                Console.Out.WriteLine("{0} - LiveCycle: {1}", DateTime.Now.ToLongTimeString(), ex.Message);
            }
            finally
            {
                m_isInsideLiveTimer = false;
            }
        }

        /// <summary>Takes jobs while fewer publishing processes run than the concurrency setting allows.</summary>
        private void StartWaitingJobs()
        {
            // A limit below 1 from the database still allows one process.
            long maxProcesses = Math.Max(1, m_queue.GetMaxConcurentProcessCount());
            if (m_processes.Count >= maxProcesses)
            {
                return;
            }
            // Without a configured core path no job is taken, so queued jobs keep waiting.
            string pubCorePath = m_queue.GetPubCoreFilePath();
            if (string.IsNullOrEmpty(pubCorePath))
            {
                return;
            }
            if (!Path.IsPathRooted(pubCorePath))
            {
                pubCorePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, pubCorePath);
            }

            // Each pass takes one job, until the queue is empty or the limit is reached. A job
            // whose process fails to start is finished as failed, and the loop goes on to the next
            // job.
            while (m_processes.Count < maxProcesses)
            {
                long jobId;
                string applicationId;
                long externalId;
                PublishingJob job = m_queue.GetJob(out jobId, out applicationId, out externalId);
                if (job == null)
                {
                    return;
                }
                Log(string.Format("Request [{0}] of {1} taken: {2}", jobId, applicationId, job.Source), EventLogEntryType.Information);

                // Plug-ins run before the job file is written; a plug-in failure is logged and
                // does not stop the job.
                foreach (IPublishingAction action in PluginsAt(ActionBase.ExecutionTime.at_publish_start))
                {
                    RunPlugin(action, jobId, () => action.ExecutePrePublishing(job));
                }

                string jobFile = Path.Combine(m_workFolder, jobId + ".job.xml");
                string resultFile = Path.Combine(m_workFolder, jobId + ".result.xml");
                // Removes any result file left from an earlier run under the same id, so it can't
                // be read as this job's result.
                File.Delete(resultFile);
                job.XML.Save(jobFile);

                PubCoreProcess process = new PubCoreProcess();
                // This prepared failure result is used when the process exits without writing a
                // result file.
                process.SetInfo(jobId, jobFile, resultFile, FailureResult(job, "The publishing core ended without a result", string.Empty));
                process.StartInfo.FileName = pubCorePath;
                // Both paths are quoted so that a work folder containing spaces still passes as
                // two arguments.
                process.StartInfo.Arguments = string.Format("\"{0}\" \"{1}\"", jobFile, resultFile);
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;
                // The job is registered before the start so that FinishJob can find it on the
                // failure path too.
                m_jobs[jobId] = job;
                try
                {
                    process.Start();
                    m_processes.Add(process);
                }
                catch (Exception ex)
                {
                    FinishJob(jobId, FailureResult(job, "The publishing core can't be started", ex.Message));
                }
            }
        }

        /// <summary>Saves the results of the processes that ended; kills those over their job's time limit or with a kill request.</summary>
        private void CompleteFinishedJobs()
        {
            // the kill requests are read only while a publishing process runs
            if (m_processes.Count == 0)
                return;
            List<QueueDBAccess.WaitingKillItem> killItems;
            // The kill requests are read once per tick and matched by job id against every running
            // process.
            m_queue.GetWaitingKillItems(out killItems);
            // The loop walks a copy because finished processes are removed from the list inside
            // it.
            foreach (PubCoreProcess process in m_processes.ToList())
            {
                PublishingJob job = m_jobs[process.JobID];
                bool killRequested = killItems.Any(item => item.m_jobId == process.JobID);
                PublishingResult result;
                if (process.HasExited)
                {
                    // For an exited process, the result file wins. Without a file the prepared
                    // failure is kept, and an unreadable file gives a read failure.
                    result = process.ExceptionResult;
                    try
                    {
                        if (File.Exists(process.ResultFilePath))
                            result = new PublishingResult(XDocument.Load(process.ResultFilePath));
                    }
                    catch (Exception ex)
                    {
                        result = FailureResult(job, "The result of the publishing core can't be read", ex.Message);
                    }
                }
                else if (killRequested || (job.TimeLimit > TimeSpan.Zero && DateTime.UtcNow - process.m_lastRespondTime > job.TimeLimit))
                {
                    // A kill request takes precedence over the time limit. A limit of zero or less
                    // means no limit; otherwise the time counts from process.m_lastRespondTime.
                    try
                    {
                        // Kill errors, such as a process that exited in the meantime, are ignored,
                        // and the job is finished as failed anyway.
                        process.Kill();
                    }
                    catch (Exception)
                    {
                    }
                    result = killRequested ? FailureResult(job, "The publishing job was killed", string.Empty)
                        : FailureResult(job, "The publishing time limit was exceeded", job.TimeLimit.ToString());
                }
                else
                {
                    continue;
                }

                // Removing the process frees its slot for StartWaitingJobs later in the same tick;
                // both work files are deleted before the result is saved.
                m_processes.Remove(process);
                process.Dispose();
                File.Delete(process.JobDescriptionFilePath);
                File.Delete(process.ResultFilePath);
                FinishJob(process.JobID, result);
            }
        }

        private void FinishJob(long jobId, PublishingResult result)
        {
            // This is the only place a job leaves m_jobs.
            PublishingJob job = m_jobs[jobId];
            m_jobs.Remove(jobId);
            // Post-publishing plug-ins get the result by reference and may replace it before it is
            // saved.
            foreach (IPublishingAction action in PluginsAt(ActionBase.ExecutionTime.at_publish_finish))
            {
                RunPlugin(action, jobId, () => action.ExecutePostPublishing(job, ref result));
            }
            // A failed save is only logged; the job has already left the in-memory lists, so
            // nothing here retries the save.
            bool saved = m_queue.SaveCompleteJob(jobId, result);
            Log(string.Format("Request [{0}] {1}{2}", jobId, result.Result ? "completed" : "failed: " + result.ErrorDescription,
                saved ? string.Empty : " (result not saved)"), result.Result ? EventLogEntryType.Information : EventLogEntryType.Warning);
        }

        private static void RunPlugin(IPublishingAction action, long jobId, Func<bool> run)
        {
            try
            {
                // A plug-in that returns false is logged as a warning and one that throws as an
                // error; neither stops the job.
                if (!run())
                    Log(string.Format("Plug-in {0} reported a failure for request [{1}]", action.Description, jobId), EventLogEntryType.Warning);
            }
            catch (Exception ex)
            {
                Log(string.Format("Plug-in {0} failed for request [{1}]: {2}", action.Description, jobId, ex.Message), EventLogEntryType.Error);
            }
        }

        /// <summary>A failed result in the publishing core's result format.</summary>
        private static PublishingResult FailureResult(PublishingJob job, string description, string details)
        {
            // Built in the job namespace in the shape of a core result file: success false, the
            // job's source and destination, an error element with the description as an attribute
            // and the details as text, and the UTC completion time in round-trip format.
            XNamespace ns = PublishingJob.JobNamespace;
            return new PublishingResult(new XDocument(new XElement(ns + "result",
                new XAttribute("success", "false"),
                new XElement(ns + "source", job.Source),
                new XElement(ns + "destination", job.Destination),
                new XElement(ns + "error", new XAttribute("description", description), details),
                new XElement(ns + "completeTime", DateTime.UtcNow.ToString("o")))));
        }

        private void OnHeartbeatOnTimed(object source, System.Timers.ElapsedEventArgs e)
        {
            if (m_isInsideHeartbeatTimer)
            {
                return;
            }
            m_isInsideHeartbeatTimer = true;
            try
            {
                // Same rule as the live cycle: a zero or negative value keeps the current
                // interval.
                int heartbeatInterval = m_queue.HeartBeatInterval;
                if (heartbeatInterval > 0 && heartbeatInterval != m_publisherHeartbeatFrequency)
                {
                    m_publisherHeartbeatFrequency = heartbeatInterval;
                    // beats twice per interval, so the heartbeat readers see is never older than the interval
                    m_publisherHeartbeatTimer.Interval = m_publisherHeartbeatFrequency * 500;
                    Console.Out.WriteLine("{0} - Initialize Heartbeat thread with {1} sec. interval", DateTime.Now.ToLongTimeString(), m_publisherHeartbeatFrequency);
                }

                if (Monitor.TryEnter(m_lockOnHeartBeat))
                {
                    try
                    {
                        // No beat is sent before the live cycle has registered a session.
                        if (!m_firstTimer && m_queue.Heartbeat())
                            Console.Out.WriteLine("{0} - heartbeat", DateTime.Now.ToLongTimeString());
                    }
                    finally
                    {
                        Monitor.Exit(m_lockOnHeartBeat);
                    }
                }
            }
            catch (Exception ex)
            {
                // An error skips only this beat; the next tick tries again.
                Console.Out.WriteLine("{0} - Heartbeat: {1}", DateTime.Now.ToLongTimeString(), ex.Message);
            }
            finally
            {
                m_isInsideHeartbeatTimer = false;
            }
        }
        #endregion
    }
}
