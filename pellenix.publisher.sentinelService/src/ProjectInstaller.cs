/*
 * Registers the service and customizes install and uninstall for the AssemblyInstaller that
 * Program creates. InitializeComponent builds a process installer defaulting to LocalSystem and a
 * service installer with automatic start. When a Username parameter is present, Install and
 * Uninstall switch the account to that user, taking the password from the static AccountPassword
 * that Program sets beforehand. Install skips registration if the service already exists and then
 * tries to start it; Uninstall stops a running service before removing it. Each step logs through
 * AddEventLog, which first ensures the log's sources exist.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.ServiceProcess;
using System.Reflection;
using pellenix.system;

namespace pellenix.publisher.sentinelService
{
    /// <summary>
    /// Marks this class so that AssemblyInstaller finds and runs it when installing this
    /// executable.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : System.Configuration.Install.Installer
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Both child installers are added to Installers, so base.Install and base.Uninstall run
        /// them.
        /// </summary>
        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller;
        private System.ServiceProcess.ServiceInstaller serviceInstaller;

        public ProjectInstaller()
        {
            InitializeComponent();
        }

        /// <summary>The account password that Program hands over; kept out of Context.Parameters, which the installer logs.</summary>
        internal static string AccountPassword;

        public override void Install(IDictionary stateSaver)
        {            
            // Checking the context of the user account
            if (Context.Parameters.ContainsKey("Username"))
            {
                // With a User account and Password left null, ServiceProcessInstaller prompts for
                // credentials during install.
                serviceProcessInstaller.Account = ServiceAccount.User;
                serviceProcessInstaller.Username = Context.Parameters["Username"];

                if (AccountPassword != null)
                {
                    serviceProcessInstaller.Password = AccountPassword;
                }
            }

            AddEventLog(string.Format("CENTRO Sentinel Service Install Started on {0} {1}", DateTime.Now.ToLongDateString(), DateTime.Now.ToLongTimeString()),  EventLogEntryType.Information);

            // Cheking that the service has been installed
            bool installed = false;

            // If the service exists, Status succeeds and the deliberate ArgumentException marks it
            // as installed; a missing service makes Status throw InvalidOperationException
            // instead.
            try
            {
                ServiceController sc = new ServiceController(serviceInstaller.ServiceName);
                ServiceControllerStatus status = sc.Status;

                throw new ArgumentException(string.Format("Service is already installed, status is now {0}", status.ToString()));
            }
            catch (ArgumentException ex)
            {
                // Any ArgumentException in the try, including one from the ServiceController
                // constructor, is treated as already installed.
                AddEventLog(string.Format("CENTRO Sentinel Service already Installed, getting ready to start {0}", ""), EventLogEntryType.Information);
                installed = true;
            }
            catch (InvalidOperationException ex)
            {
                installed = false;
            }

            // Installing the service 
            if (!installed)
            {
                try
                {
                    // Runs the child installers, which register the service with the account
                    // settings chosen above.
                    base.Install(stateSaver);
                }
                catch (System.Security.SecurityException ex)
                {
                    // Rewrapped as SecurityException so that Program can return its access-denied
                    // code.
                    throw new System.Security.SecurityException(string.Format("Failed to Install CENTRO Sentinel Service{0}More Details:{0}   Security error is detected{0}   Administrative privileges are Required in order to install CENTRO service{0}Exception:{0}   {1}", Environment.NewLine, ex.Message));
                }
                catch (Exception ex)
                {
                    // Other failures become a plain Exception carrying the inner message, which
                    // Program rethrows and logs.
                    throw new Exception(string.Format("Failed to Install CENTRO Sentinel Service{0}Exception: {1}{0}More Details: {2}", Environment.NewLine, ex.Message, ex.InnerException == null ? "none" : ex.InnerException.Message));
                }

                AddEventLog(string.Format("{0} Installed successfully on {1} {2}", serviceInstaller.ServiceName, DateTime.Now.ToLongDateString(), DateTime.Now.ToLongTimeString()), EventLogEntryType.Information);
            }

            // Starting the service after the installation
            try
            {
                // Reached both after a fresh install and when the service already existed, so an
                // existing stopped service is started too.
                ServiceController sc = new ServiceController(serviceInstaller.ServiceName);

				if (sc != null)
				{
                	// Only a Stopped or StartPending service is started; Running or Paused
                	// services are logged as a warning.
                	if (sc.Status == ServiceControllerStatus.Stopped || sc.Status == ServiceControllerStatus.StartPending)
                	{
                    	AddEventLog(string.Format("Starting {0} on {1} {2}...", serviceInstaller.ServiceName, DateTime.Now.ToLongDateString(), DateTime.Now.ToLongTimeString()), EventLogEntryType.Information);

                    	// Starting the service
                    	sc.Start();
                    	// Waits a bounded time, so a service that never reaches Running is
                    	// logged as a start failure instead of blocking the install.
                    	sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));

                    	AddEventLog(string.Format("CENTRO Sentinel Service has been Started successfully, status is now {0}", sc.Status.ToString()), EventLogEntryType.Information);
                	}
                	else
                    	AddEventLog(string.Format("CENTRO Sentinel Service cannot be started, status is now {0}", sc.Status.ToString()), EventLogEntryType.Warning);
				}
				else
					AddEventLog("CENTRO Sentinel Service not installed and not found with Windows service Controller", EventLogEntryType.Error);
				
            }
            catch (Exception ex)
            {
                // Start failures are logged but not rethrown, so the install still counts as
                // successful and Program goes on to Commit.
                AddEventLog(string.Format("Failed to start {1}{0}Exception: {2}{0}More Details: {3}", Environment.NewLine, serviceInstaller.ServiceName, ex.Message, ex.InnerException == null ? "none" : ex.InnerException.Message), EventLogEntryType.Error);
            }

            AddEventLog(string.Format("CENTRO Sentinel Service Install Complete on {0} {1}", DateTime.Now.ToLongDateString(), DateTime.Now.ToLongTimeString()), EventLogEntryType.Information);
        }

        public override void Uninstall(IDictionary stateSaver)
        {
            // Checking the context of the user account
            if (Context.Parameters.ContainsKey("Username"))
            {
                // Applies the same account selection as Install before the base installers run.
                serviceProcessInstaller.Account = ServiceAccount.User;
                serviceProcessInstaller.Username = Context.Parameters["Username"];

                if (AccountPassword != null)
                {
                    serviceProcessInstaller.Password = AccountPassword;
                }
            }

            // Searching CENTRO Sentinel Service
            ServiceController sc = null;

            try
            {
                sc = new ServiceController(serviceInstaller.ServiceName);
            }
            catch (ArgumentException ex)
            {
                AddEventLog(string.Format("Failed to uninstall CENTRO Sentinel Service{0}Exception: {1}{0}More Details: {2}", Environment.NewLine, ex.Message, ex.InnerException == null ? "none" : ex.InnerException.Message), EventLogEntryType.Error);
                return;
            }
            catch (InstallException ex)
            {
                AddEventLog(string.Format("Failed to uninstall CENTRO Sentinel Service{0}Exception: {1}{0}More Details: {2}", Environment.NewLine, ex.Message, ex.InnerException == null ? "none" : ex.InnerException.Message), EventLogEntryType.Error);
                return;
            }

            // Stopping the CENTRO Sentinel Service
            try
            {
                // For a service that is not installed, reading Status throws
                // InvalidOperationException; the catch below logs it and returns without
                // uninstalling.
                if (sc != null && sc.Status != ServiceControllerStatus.Stopped)
                {
                    sc.Stop();
                    // Has no timeout, so Uninstall blocks until the service reports Stopped.
                    sc.WaitForStatus(ServiceControllerStatus.Stopped);

                    AddEventLog(string.Format("CENTRO Sentinel Service has been Stopped successfully, status is now {0}", sc.Status.ToString()), EventLogEntryType.Information);
                }
                else if (sc == null)
				{
                    AddEventLog("CENTRO Sentinel Service not installed and not found with Windows service Controller", EventLogEntryType.Error);
                    return;
                }
				else
                    AddEventLog(string.Format("CENTRO Sentinel Service cannot be stopped, status is now {0}", sc.Status.ToString()), EventLogEntryType.Warning);
            }
            catch (InvalidOperationException ex)
            {
                AddEventLog(string.Format("Failed to uninstall CENTRO Sentinel Service{0}Exception: {1}{0}More Details: {2}", Environment.NewLine, ex.Message, ex.InnerException == null ? "none" : ex.InnerException.Message), EventLogEntryType.Error);
                return;
            }
            
            // Uninstalling the CENTRO Sentinel Service
            try
            {
                // Runs the child installers to remove the service registration.
                base.Uninstall(stateSaver);

                AddEventLog("CENTRO Sentinel Service has been Uninstalled successfully", EventLogEntryType.Information);
            }
            catch (ArgumentException ex)
            {
                // Rethrown with only the inner exception's message, or "none" when there is none;
                // Program then logs it.
                throw new ArgumentException(ex.InnerException == null ? "none" : ex.InnerException.Message);
            }
            catch (InstallException ex)
            {
                throw new InstallException(ex.InnerException == null ? "none" : ex.InnerException.Message);
            }            
        }

        /// <summary>
        /// Creates all four event sources in the "Pellenix CENTRO" log before writing, so the other
        /// sources exist for later use; creating a source normally needs administrative rights.
        /// </summary>
        public static void AddEventLog(string eventLog, System.Diagnostics.EventLogEntryType eventType = System.Diagnostics.EventLogEntryType.Information)
        {
            try
            {
                // Creating sources
                if (!System.Diagnostics.EventLog.SourceExists("CENTRO Sentinel Service Installer"))
                {
                    System.Diagnostics.EventLog.CreateEventSource("CENTRO Sentinel Service Installer", "Pellenix CENTRO");
                }

                if (!System.Diagnostics.EventLog.SourceExists("CENTRO Sentinel Service"))
                {
                    System.Diagnostics.EventLog.CreateEventSource("CENTRO Sentinel Service", "Pellenix CENTRO");
                }

                if (!System.Diagnostics.EventLog.SourceExists("CENTRO Sentinel Service Core"))
                {
                    System.Diagnostics.EventLog.CreateEventSource("CENTRO Sentinel Service Core", "Pellenix CENTRO");
                }

                if (!System.Diagnostics.EventLog.SourceExists("CENTRO Sentinel Service database"))
                {
                    System.Diagnostics.EventLog.CreateEventSource("CENTRO Sentinel Service database", "Pellenix CENTRO");
                }

                // Sending
                EventLog Log = new EventLog("Pellenix CENTRO", ".", "CENTRO Sentinel Service Installer");
                // Entries are always written under the installer source, whichever step calls.
                Log.WriteEntry(eventLog, eventType);
            }
            catch
            {
                // Any failure, including missing rights to create sources, is reduced to a console
                // line, so install and uninstall never fail because of logging.
                Console.WriteLine("Can't write log");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();

            // The account under which the service runs
            this.serviceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller.Password = null;
            this.serviceProcessInstaller.Username = null;

            this.serviceInstaller = new System.ServiceProcess.ServiceInstaller();

            // Specifies the description for the service
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            this.serviceInstaller.Description = string.Format("Pellenix CENTRO {0} - CENTRO Sentinel Service for watching a file system", ApplicationInfo.GetVersion(executingAssembly));

            // Specifies the identifier of the service
            this.serviceInstaller.ServiceName = "CENTROSentinelService";

            // Specifies how the service is started
            this.serviceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;

            this.Installers.AddRange(new System.Configuration.Install.Installer[] { this.serviceProcessInstaller, this.serviceInstaller });
        }
    }
}
