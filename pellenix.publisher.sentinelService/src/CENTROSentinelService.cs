/*
 * Hosts a SentinelServiceCore under the Windows service control model. Each service-control
 * callback forwards to the matching core method and writes an Information or Error entry to the
 * event log. OnStart creates the core, so the stop, pause, continue and custom-command handlers
 * depend on OnStart having assigned m_core. Failures in the start, stop, pause and continue
 * handlers are caught and logged with the assembly name instead of reaching the control manager.
 * AddEventLog is static, and Program also calls it when the service cannot start.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;
using System.Reflection;
using System.Timers;

namespace pellenix.publisher.sentinelService
{
    // Windows NT service based on SentinelServiceCore class
    public class CENTROSentinelService : System.ServiceProcess.ServiceBase
    {
        /// <summary>
        /// Assigned only in OnStart. If SentinelServiceCore's constructor throws, this stays null,
        /// and the stop, pause and continue handlers then log a failure from their catch blocks.
        /// </summary>
        protected SentinelServiceCore m_core;
        protected string m_assemblyName;

        private System.ComponentModel.IContainer components;

        // Constructor for CENTROSentinelService class
        public CENTROSentinelService()
        {
            // The full display name (name, version, culture, public key token) prefixes every
            // failure and status message below.
            m_assemblyName = Assembly.GetExecutingAssembly().GetName().ToString();

            // Sets the same service name that Program and ProjectInstaller look up, and enables
            // stop and pause/continue so the control manager delivers those requests.
            this.InitializeComponent();
        }

        // OnStart(): Put startup code here
        //  - Start threads, get inital data, etc.
        protected override void OnStart(string[] args)
        {
            try
            {
                // Written before the core exists, so this entry appears even when creating or
                // starting the core fails.
                AddEventLog("The CENTRO Sentinel Service successfully entered the starting state", EventLogEntryType.Information, "CENTRO Sentinel Service");
                m_core = new SentinelServiceCore();
                m_core.Start();
            }
            catch (Exception ex)
            {
                // The exception is swallowed, so OnStart returns normally and the control manager
                // reports the service as running; only the event log records the failure.
                string strMessageToPrint = string.Format("{0} cannot start. Error: {1}", m_assemblyName, ex.Message);
                AddEventLog(strMessageToPrint, EventLogEntryType.Error, "CENTRO Sentinel Service");
            }
        }

        // OnStop(): Put your stop code here
        // - Stop threads, set final data, etc.
        protected override void OnStop()
        {
            try
            {
                // The core is stopped before the stopping entry is written, so that entry appears
                // only when Stop did not throw.
                m_core.Stop();

                AddEventLog("The CENTRO Sentinel service successfully entered the stopping state", EventLogEntryType.Information, "CENTRO Sentinel Service");
            }
            catch (Exception ex)
            {
                string strMessageToPrint = string.Format("{0} cannot stop. Error: {1}", m_assemblyName, ex.Message);
                AddEventLog(strMessageToPrint, EventLogEntryType.Error, "CENTRO Sentinel Service");
            }
        }

        // OnPause: Put your pause code here
        protected override void OnPause()
        {
            try
            {
                m_core.Pause();

                AddEventLog(string.Format("{0} is paused", m_assemblyName), EventLogEntryType.Information, "CENTRO Sentinel Service");
            }
            catch (Exception ex)
            {
                string strMessageToPrint = string.Format("{0} cannot pause. Error: {1}", m_assemblyName, ex.Message);
                AddEventLog(strMessageToPrint, EventLogEntryType.Error, "CENTRO Sentinel Service");
            }
        }

        protected override void OnContinue()
        {
            try
            {
                // Continue is only delivered after a pause, because CanPauseAndContinue is set in
                // InitializeComponent.
                m_core.Continue();

                AddEventLog(string.Format("{0} is restarting", m_assemblyName), EventLogEntryType.Information, "CENTRO Sentinel Service");
            }
            catch (Exception ex)
            {
                string strMessageToPrint = string.Format("{0} cannot continue. Error: {1}", m_assemblyName, ex.Message);
                AddEventLog(strMessageToPrint, EventLogEntryType.Error, "CENTRO Sentinel Service");
            }
        }

        // Receives a command if a special code is posted. 128 to 255
        protected override void OnCustomCommand(int cmd)
        {
            // The command number is logged before it is handed to the core.
            AddEventLog(string.Format("{0} received a command \"{1}\"", m_assemblyName, cmd), EventLogEntryType.Information, "CENTRO Sentinel Service");

            m_core.CustomCommand(cmd);
        }

        // Writing log
        public static void AddEventLog(string eventLog, System.Diagnostics.EventLogEntryType eventType = System.Diagnostics.EventLogEntryType.Information, string source = "CENTRO Sentinel Service")
        {
            try
            {
                // A new EventLog object is created on each call, bound to the named log on the
                // local machine (".") under the caller's source. The sources themselves are
                // created by ProjectInstaller.AddEventLog.
                System.Diagnostics.EventLog elog = new System.Diagnostics.EventLog("Pellenix CENTRO", ".", source);
                elog.WriteEntry(eventLog, eventType);
            }
            catch
            {
                // Any failure, such as a missing source or missing rights, ends here and only
                // prints to the console, so logging never throws to the caller.
                Console.WriteLine("Problems with EventLog. Can't add event to log.");
            }
        }

        /// <summary>
        /// Releases the designer container, if one exists, before the base class releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ServiceName = "CENTROSentinelService";
            this.CanStop = true;
            this.CanPauseAndContinue = true;
        }
    }
}
