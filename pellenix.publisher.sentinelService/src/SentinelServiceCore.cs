/*
 * Runs the sentinel service's lifecycle. Start, Stop, Pause, Continue and CustomCommand drive one
 * SentinelManager and two System.Timers timers. The live-cycle timer first registers the service
 * restart in the database; after that, each tick rereads its interval and has the manager process
 * sentinel jobs. The heartbeat timer rereads its own interval and writes a heartbeat. Each tick
 * handler sets an in-progress flag so overlapping ticks return at once, and Stop waits on those
 * flags before dropping the timers. Pause and Continue enable timers that Start creates, so Start
 * must have succeeded first.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using System.Reflection;
using pellenix.publisher.sentinel.system;
using pellenix.publisher.sentinelService.source;

namespace pellenix.publisher.sentinelService
{
    public class SentinelServiceCore
    {
        #region Private fields
        protected SentinelManager m_sentinelManager;
        protected System.Timers.Timer m_publisherLiveCycleTimer;
        /// <summary>
        /// Interval in seconds; the timer's Interval is this value times 1000.
        /// </summary>
        protected int m_publisherLiveCycleFrequency;
        /// <summary>
        /// Set while a live-cycle tick runs; ticks that fire meanwhile return at once, and Stop and
        /// UnInitializeLiveCycle poll it before discarding the timer.
        /// </summary>
        protected bool m_isInsideLiveTimer;
        protected System.Timers.Timer m_publisherHeartbeatTimer;
        protected int m_publisherHeartbeatFrequency;
        protected bool m_isInsideHeartbeatTimer;
        /// <summary>
        /// Copied from the manager at construction; when false, Start only logs and creates no
        /// timers.
        /// </summary>
        protected bool m_isValid;
        protected string m_assemblyName = string.Empty;
        /// <summary>
        /// True until a live-cycle tick registers the restart in the database; Start and Continue
        /// set it again.
        /// </summary>
        private bool m_firstTimer = true;        
        /// <summary>
        /// Static, so shared by every instance. While it is non-null, AddEventLog writes nothing,
        /// and Stop signals it at the end.
        /// </summary>
        private static AutoResetEvent m_resEvent;
        /// <summary>
        /// Holds the last registration outcome, so a run of failed attempts logs only its first
        /// failure.
        /// </summary>
        private DBConnectionStatus m_dbConnectionStatus;
		/// <summary>
		/// Lets HeartBeatNow skip a heartbeat when another one is still being written.
		/// </summary>
		object m_lockOnHeartBeat = new Object();
        #endregion

        #region Constructors
        public SentinelServiceCore()
        {
            // Clearing the static event here turns event-log writes back on for every instance
            // until Start(resEvent) stores a new one.
            m_resEvent = null;
            m_publisherLiveCycleFrequency = 1;
            // Start overrides both frequencies with 1, so these values only matter before Start
            // runs.
            m_publisherHeartbeatFrequency = 30;
            m_sentinelManager = new SentinelManager();  
            m_isValid = m_sentinelManager.IsValid;                       
        }
        #endregion

        #region Public methods

        public void Start(AutoResetEvent resEvent)
        {
            // Stored before Start, so the start-up messages already stay out of the event log, and
            // Stop will signal this event.
            m_resEvent = resEvent;
            Start();
        }

        public void Start()
        {            
            string dStr;
            // With a failed initialization both timers stay null; Stop checks for that.
            if (!m_isValid)
            {
                dStr = string.Format(Thread.CurrentThread.CurrentCulture, "{0} - Cannot Start service because initialization failed.", DateTime.Now.ToLongTimeString());
                AddEventLog(dStr, EventLogEntryType.Information);
                Console.Error.WriteLine(dStr);
                return;
            }

            m_sentinelManager.Start();            

            dStr = string.Format(Thread.CurrentThread.CurrentCulture, "{0} - New instance of Sentinel ServiceCore created", DateTime.Now.ToLongTimeString());
            AddEventLog(dStr, EventLogEntryType.Information);
            Console.Out.WriteLine(dStr);

            m_assemblyName = Assembly.GetExecutingAssembly().GetName().ToString();
            m_firstTimer = true;
            // One-second intervals make the first ticks fire quickly. Each tick then applies the
            // interval read from the database, e.g. 30 turns the timer into 30000 ms.
            m_publisherHeartbeatFrequency = 1;
            m_publisherLiveCycleFrequency = 1;

            // Start processing
            InitializeLiveCycle(m_publisherLiveCycleFrequency);
            dStr = string.Format(Thread.CurrentThread.CurrentCulture, "{0} - Sentinel ServiceCore Live cycle is now active.", DateTime.Now.ToLongTimeString());
            AddEventLog(dStr, EventLogEntryType.Information);
            Console.Out.WriteLine(dStr);

            // Start Heartbeat
            InitializeHeartbeat(m_publisherHeartbeatFrequency);
            dStr = string.Format(Thread.CurrentThread.CurrentCulture, "{0} - Sentinel ServiceCore Heartbeat cycle is now active.", DateTime.Now.ToLongTimeString());
            AddEventLog(dStr, EventLogEntryType.Information);
            Console.Out.WriteLine(dStr);
        }

        public void Stop()
        {
            Console.Out.WriteLine("Live cycle of ServiceCore is stopping");
 
            // Start creates no timers when initialization failed.
            if (m_publisherLiveCycleTimer != null)
            {
                // publish heartbeat cycle shut down            
                m_publisherHeartbeatTimer.Stop();
                // A new delegate for the same method and target compares equal to the one added,
                // so this unsubscribes the original handler.
                m_publisherHeartbeatTimer.Elapsed -= new System.Timers.ElapsedEventHandler(OnHeartbeatOnTimed);

                // publish queuing cycle shut down            
                m_publisherLiveCycleTimer.Stop();
                m_publisherLiveCycleTimer.Elapsed -= new System.Timers.ElapsedEventHandler(OnPublishLiveCycleOnTimed);         
                Console.Out.WriteLine("Live cycle has being stop to process Sentinel actions");
            }
                
            //Stop Sentinel manager
            m_sentinelManager.Stop();         
            Console.Out.WriteLine("Sentinel Change Analyzer going to pause and cancel all active Sentinel Jobs");

            // Ticks already inside their handlers when the timers stopped may still be running.
            // Polling every 100 ms until both flags clear keeps the timers from being nulled under
            // them.
            while (m_isInsideLiveTimer)
            {
                Thread.Sleep(100);
            }

            while (m_isInsideHeartbeatTimer)
            {
                Thread.Sleep(100);
            }

            m_publisherLiveCycleTimer = null;
            m_publisherHeartbeatTimer = null;

            AddEventLog("Live cycle of SentinelServiceCore has being stopped", EventLogEntryType.Information);
            Console.Out.WriteLine("Live cycle of SentinelServiceCore stopped");

            // Tells whoever passed the event to Start(resEvent) that shutdown is complete.
            if (m_resEvent != null)
            {
                m_resEvent.Set();
            }
        }

        public void Continue()
        {
            // Resetting the flag makes the next live tick register the restart again before it
            // processes jobs.
            m_firstTimer = true;
            // Only the stored frequencies drop to 1; the timers keep their current Interval until
            // a tick finds the database value differs from 1 and reapplies it.
            m_publisherHeartbeatFrequency = 1;
            m_publisherLiveCycleFrequency = 1;

            // Needs the timers created by a successful Start.
            EnableLiveCycle(true);
            EnableHeartbeat(true);
            m_sentinelManager.Continue();

            AddEventLog("Live cycle of CENTROSentinelServiceCore has being resumed", EventLogEntryType.Information);
            Console.Out.WriteLine("Live cycle of CENTROSentinelServiceCore has being resumed");
        }

        public void Pause()
        {
            Console.Out.WriteLine("Live cycle of CENTROSentinelServiceCore is pausing");
            // Disables the timers before pausing the manager so no new tick starts; a tick already
            // running can still finish.
            EnableLiveCycle(false);
            EnableHeartbeat(false);
            m_sentinelManager.Pause();
           
            AddEventLog("Live cycle of CENTROSentinelServiceCore has being paused", EventLogEntryType.Information);
            Console.Out.WriteLine("Live cycle of CENTROSentinelServiceCore has being paused");
        }

        public void CustomCommand(int cmd)
        {
            string dStr;

            // The cases come from two different enums cast to int. CustomCMD.CmdJobListUpdated
            // (128) makes the manager refresh its job list, the sentinelSETTINGS value runs a path
            // check, and any other code is only logged.
            switch (cmd)
            {
                case (int)CustomCMD.CmdJobListUpdated:
                    dStr = "The CENTRO Sentinel service received a Update Sentinel Jobs command";
                    AddEventLog(dStr, EventLogEntryType.Information);                    
                    m_sentinelManager.NeedUpdateSetinelJobs();
                    break;
                // Asks the database manager to check all paths.
                case (int)SentinelExecuteNotificationEventType.sentinelSETTINGS:
                    dStr = "The CENTRO Sentinel service received a 129 command";
                    AddEventLog(dStr, EventLogEntryType.Information);
                    SentinelDBManager sentinelManager = new SentinelDBManager();
                    sentinelManager.CheckAllPaths();
                    break;
                default:
                    dStr = "The CENTRO Sentinel service received an unsupported command";
                    AddEventLog(dStr, EventLogEntryType.Information);                    
                    break;
            }
        }
        /// <summary>
        /// Writes to the named log on the local machine under its source, at Information by
        /// default. Nothing is written while the static reset event is set. Any exception from
        /// opening or writing the log is caught and replaced by a console line.
        /// </summary>
        public static void AddEventLog(string eventLog, EventLogEntryType eventType = EventLogEntryType.Information)
        {
            if (m_resEvent != null)
            {
                return;
            }
           
            try
            {
                EventLog ev = new EventLog("Pellenix CENTRO", ".", "CENTRO Sentinel Service Core");
                ev.WriteEntry(eventLog, eventType);
            }
            catch
            {
                Console.WriteLine("Problems with EventLog. Can't add event to log.");
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Replaces any existing timer, waiting for a running tick, then starts a new one that
        /// fires every liveCycleInterval seconds, e.g. 1 gives 1000 ms. Does nothing when
        /// initialization failed.
        /// </summary>
        private void InitializeLiveCycle(int liveCycleInterval)
        {
            if (!m_isValid)
            {
                return;
            }
            if (m_publisherLiveCycleTimer != null)
            {
                UnInitializeLiveCycle();
            }
            m_publisherLiveCycleFrequency = liveCycleInterval;
            m_publisherLiveCycleTimer = new System.Timers.Timer();
            m_publisherLiveCycleTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnPublishLiveCycleOnTimed);
            m_publisherLiveCycleTimer.Interval = m_publisherLiveCycleFrequency * 1000;
            m_publisherLiveCycleTimer.Start();
        }

        /// <summary>
        /// Needs a non-null timer. False stops further Elapsed events; true resumes them with the
        /// current Interval.
        /// </summary>
        private void EnableLiveCycle(bool isEnabled)
        {
            m_publisherLiveCycleTimer.Enabled = isEnabled;
        }

        private void UnInitializeLiveCycle()
        {
            m_publisherLiveCycleTimer.Stop();
            m_publisherLiveCycleTimer.Elapsed -= new System.Timers.ElapsedEventHandler(OnPublishLiveCycleOnTimed);

            // Waits for a tick already inside the handler before the timer reference is dropped.
            while (m_isInsideLiveTimer)
            {
                Thread.Sleep(100);
            }

            m_publisherLiveCycleTimer = null;
        }

        /// <summary>
        /// Elapsed runs on a thread-pool thread and can overlap a slow previous tick; the flag
        /// makes the later tick return without doing anything.
        /// </summary>
        private void OnPublishLiveCycleOnTimed(object source, System.Timers.ElapsedEventArgs e)
        {
            if (m_isInsideLiveTimer)
            {
                return;
            }

            m_isInsideLiveTimer = true;           
            SentinelDBManager sentinelManager = new SentinelDBManager();

            // Until the restart is registered, every tick only retries the registration. With the
            // database down, each tick tries again, but only the first failure after start or
            // after a success is logged.
            if (m_firstTimer)
            {
                if (sentinelManager.RegisterServiceReStart())
                {
                    m_firstTimer = false;
                    m_dbConnectionStatus = DBConnectionStatus.Connected;
                    AddEventLog("Publishing live cycle successfully connected to the Sentinel database", EventLogEntryType.Information);
                }
                else
                {
                    if (m_dbConnectionStatus != DBConnectionStatus.Failed)
                    {
                        AddEventLog(string.Format("Publishing live cycle failed to connect to the Sentinel database. Details: {0}", sentinelManager.LastError), EventLogEntryType.Error);                        
                    }

                    m_dbConnectionStatus = DBConnectionStatus.Failed;

                    // Cleared on this early exit too, or every later tick would return at once.
                    m_isInsideLiveTimer = false;
                    return;
                }
            }

            try
            {
                // Check live interval
                int liveCycleFrequency = sentinelManager.LiveCycleInterval;
                // Zero or a negative value from the database (-1 when it can't be read) keeps the
                // current interval; the timer takes no 0 ms interval.
                if ((liveCycleFrequency > 0) && (liveCycleFrequency != m_publisherLiveCycleFrequency))
                {
                    // interval has changed
                    EnableLiveCycle(false);
                    m_publisherLiveCycleFrequency = liveCycleFrequency;
                    // The timer is disabled around the change and re-enabled with the new period,
                    // e.g. 5 seconds becomes 5000 ms.
                    m_publisherLiveCycleTimer.Interval = m_publisherLiveCycleFrequency * 1000;
                    EnableLiveCycle(true);
                }
            }
            catch (Exception ex)
            {
                // Only printed; the tick goes on to process jobs with the old interval.
                string dStr = string.Format(Thread.CurrentThread.CurrentCulture, "{0} - LiveCycle: Failed to ReInitialize timeout interval: {1}", DateTime.Now.ToLongTimeString(), ex.Message);
                Console.Out.WriteLine(dStr);
            }

            try
            { 
                // Job processing runs even when reading the interval failed.
                m_sentinelManager.ProcessSentinelJobs();
            }
            catch (Exception ex)
            {
                string dStr = string.Format(Thread.CurrentThread.CurrentCulture, "{0} - LiveCycle: Failed to process sentinel jobs: {1}", DateTime.Now.ToLongTimeString(), ex.Message);
                Console.Out.WriteLine(dStr);
            }
 
            m_isInsideLiveTimer = false;
        }

        /// <summary>
        /// Unlike the live cycle, this does not check m_isValid; Start has already returned by then
        /// if initialization failed.
        /// </summary>
        private void InitializeHeartbeat(int heartbeatInterval)
        {
            if (m_publisherHeartbeatTimer != null)
            {
                UnInitializeHeartbeat();
            }

            m_publisherHeartbeatFrequency = heartbeatInterval;
            m_publisherHeartbeatTimer = new System.Timers.Timer();
            m_publisherHeartbeatTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnHeartbeatOnTimed);
            m_publisherHeartbeatTimer.Interval = m_publisherHeartbeatFrequency * 1000;
            m_publisherHeartbeatTimer.Start();
        }

        private void EnableHeartbeat(bool isEnabled)
        {
            m_publisherHeartbeatTimer.Enabled = isEnabled;
        }

        private void UnInitializeHeartbeat()
        {
            m_publisherHeartbeatTimer.Stop();
            m_publisherHeartbeatTimer.Elapsed -= new System.Timers.ElapsedEventHandler(OnHeartbeatOnTimed);

            while (m_isInsideHeartbeatTimer)
            {
                Thread.Sleep(100);
            }

            m_publisherHeartbeatTimer = null;
        }
        /// <summary>
        /// TryEnter returns at once instead of blocking, so a heartbeat that arrives while another
        /// is being written is dropped. An exception from HeartBeat passes to the caller after the
        /// lock is released.
        /// </summary>
        private void HeartBeatNow()
        {
			if (!Monitor.TryEnter(m_lockOnHeartBeat))
			{
				return;
			}
			
			try {
				SentinelDBManager sentinelDataAccess = new SentinelDBManager();
				sentinelDataAccess.HeartBeat();							
				Console.Out.WriteLine("{0} - ♥", DateTime.Now.ToLongTimeString());
			}
			finally
			{
				Monitor.Exit(m_lockOnHeartBeat);
			}
        }
        /// <summary>
        /// Rereads the heartbeat interval from the database on every tick, applies it if it
        /// changed, then writes one heartbeat.
        /// </summary>
        private void OnHeartbeatOnTimed(object source, System.Timers.ElapsedEventArgs e)
        {
            if (m_isInsideHeartbeatTimer)
            {
                return;
            }

            m_isInsideHeartbeatTimer = true;
            try
            {
                //Verify if heartbeat interval has changed

                SentinelDBManager sentinelDataAccess = new SentinelDBManager();
                int heartbeatInterval = sentinelDataAccess.HeartBeatInterval;

                // Same rule as the live cycle: zero or a negative value leaves the interval unchanged,
                // e.g. 30 becomes a 30000 ms interval.
                if ((heartbeatInterval > 0) && (heartbeatInterval != m_publisherHeartbeatFrequency))
                {
                    EnableHeartbeat(false);

                    m_publisherHeartbeatFrequency = heartbeatInterval;               
                    m_publisherHeartbeatTimer.Interval = m_publisherHeartbeatFrequency * 1000;

                    string dStr = string.Format(Thread.CurrentThread.CurrentCulture, "{0} - Initialize Heartbeat thread with {1} sec. interval", DateTime.Now.ToLongTimeString(), m_publisherHeartbeatFrequency);
                    Console.Out.WriteLine(dStr);

                    EnableHeartbeat(true);
                }

                HeartBeatNow();
            }
            finally
            {
                // Cleared even when reading the interval or the heartbeat throws, or every later
                // tick would be skipped and Stop would wait forever.
                m_isInsideHeartbeatTimer = false;
            }
        }

        #endregion
        #region Public Enums
        /// <summary>
        /// Undefined is the starting value, so the first failed registration is always logged.
        /// </summary>
        public enum DBConnectionStatus : int
        {
            Undefined = 0,
            Failed = 1,
            Connected = 2            
        }

        /// <summary>
        /// Windows services accept custom command codes from 128 upward, which is why the first
        /// code is 128.
        /// </summary>
        public enum CustomCMD : int
        {
            CmdJobListUpdated = 128
        }        
        #endregion

    }
}
