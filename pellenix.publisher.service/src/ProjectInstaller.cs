/*
 * Registers the publisher as an automatically started Windows service through the .NET installer
 * framework and logs each step to the "Pellenix CENTRO" event log. The constructor builds a
 * process installer for LocalSystem and a service installer. Install and Uninstall switch to a
 * user account when the context carries a Username, and they take the password from the static
 * AccountPassword that Program.Main sets beforehand. Install skips base.Install when the service
 * already exists and in either case tries to start it; Uninstall stops a running service before
 * base.Uninstall removes it. AddEventLog also creates the event sources that the running service
 * writes to later.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;
using System.Reflection;
using System.Configuration.Install;
using System.ServiceProcess;
using System.Security;
using pellenix.system;

namespace pellenix.publisher.service
{
    /// <summary>
    /// RunInstaller(true) lets the AssemblyInstaller created in Program.Main find and run this
    /// installer inside the executable's own assembly.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : System.Configuration.Install.Installer
    {
        public ProjectInstaller()
        {
            InitializeComponent();
        }

        /// <summary>The account password that Main hands over; kept out of Context.Parameters, which the installer logs.</summary>
        internal static string AccountPassword;

        /// <summary>
        /// Runs inside the context that Program.Main creates. Errors from base.Install are rethrown
        /// in CENTRO wording, so Main can tell a SecurityException apart from other failures, while
        /// problems starting the service are only logged.
        /// </summary>
        public override void Install(System.Collections.IDictionary stateSaver)
        {
        	// Context.Parameters is built from the /Username= option that Main passes in, and its
        	// keys ignore case. Without a Username, the LocalSystem account set in
        	// InitializeComponent stays.
        	if (Context.Parameters.ContainsKey("Username")) 
        	{
        		serviceProcessInstaller.Account = ServiceAccount.User;
        		serviceProcessInstaller.Username = Context.Parameters["Username"];

				// A null password leaves the Password property at the null set in
				// InitializeComponent.
				if (AccountPassword != null)
				{	
					serviceProcessInstaller.Password = AccountPassword;
				}
			}
            // start event log
        	AddEventLog(string.Format("CENTRO Publisher Service Install started on {0} {1}", DateTime.Now.ToLongDateString(), DateTime.Now.ToLongTimeString()), EventLogEntryType.Information);

			// found records whether the service control manager already knows the service name.
			bool found = false;
            try
            {
                // Reading Status for an unregistered name throws InvalidOperationException, which
                // leaves found false. When the read succeeds, the ArgumentException thrown next
                // jumps straight to the handler that sets found to true, so its message text is
                // never shown.
                ServiceController service = new ServiceController(serviceInstaller.ServiceName);
                var status = service.Status;
                    
                throw new ArgumentException(string.Format("Failed to Install CENTRO Publisher Service\r\ndetails:\r\nCENTRO Publisher Service is already installed, status is now {0}", service.Status.ToString()));
            }
            catch (ArgumentException)
            {
                AddEventLog(string.Format("CENTRO Publisher Service already Installed, getting ready to start "), EventLogEntryType.Information);
 
               	found = true;
           }   
			catch (System.InvalidOperationException)
			{
               found = false;
            }

            // Only a service that is not yet registered goes through base.Install; an existing
            // registration is left as it is and only started.
            if (!found) 
            {
	            try
	            {
	                base.Install(stateSaver);
	            }
	            catch (SecurityException se)
	            {
	            	// The SecurityException is rethrown as the same type so Program.Main can
	            	// return exit code 5 for it.
	            	throw new SecurityException(string.Format("Failed to Install CENTRO Publisher Service{0}More Details:{0}   Security error is detected{0}   Administrative privileges are Required in order to install CENTRO service{0}Exception:{0}   {1}", Environment.NewLine, se.Message));
	            }
	            catch (Exception e)
	            {
	                // Any other failure becomes a plain Exception carrying its message and the
	                // inner message, or "none" when there is no inner exception; Program.Main logs
	                // it.
	                throw new Exception(string.Format("Failed to Install CENTRO Publisher Service{0}Exception: {1}{0}More Details: {2}", Environment.NewLine, e.Message, (e.InnerException == null ? "none" : e.InnerException.Message)));
	            }
	            
				AddEventLog(string.Format("{0} Installed successfully on {1} {2}", serviceInstaller.ServiceName, DateTime.Now.ToLongDateString(), DateTime.Now.ToLongTimeString()), EventLogEntryType.Information);
			}

			// Start the service if it is not running yet
            try
            {
                ServiceController service = new ServiceController(serviceInstaller.ServiceName);

                // Stopped and StartPending are the only states in which a start is tried; any
                // other state, such as Running, is logged as a warning.
                if (service != null && (service.Status == ServiceControllerStatus.Stopped || service.Status == ServiceControllerStatus.StartPending))
                {
                    AddEventLog(string.Format("Starting {0} on {1} {2}...", serviceInstaller.ServiceName, DateTime.Now.ToLongDateString(), DateTime.Now.ToLongTimeString()), EventLogEntryType.Information);
                    service.Start();
                    // Waits a bounded time, so a service that never reaches Running is logged as a
                    // start failure instead of blocking the install.
                    service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                    AddEventLog(string.Format("CENTRO Publisher Service has been Installed and Started successfully, status is now {0}", service.Status.ToString()), EventLogEntryType.Information);
                }
                else if (service == null) 
                {
                    AddEventLog("CENTRO Publisher Service not installed and not found with Windows service Controller", EventLogEntryType.Error);
                }
                else
                {
					AddEventLog(string.Format("CENTRO Publisher Service cannot be started, status is now {0}", service.Status.ToString()), EventLogEntryType.Warning);
				}
			}
            catch (Exception e)
            {
                // Start failures, including the timeout exception from WaitForStatus, are only
                // logged and not rethrown, so the install still completes.
                AddEventLog(string.Format("Failed to start {1}{0}Exception: {2}{0}More Details: {3}", Environment.NewLine, serviceInstaller.ServiceName, e.Message, (e.InnerException == null ? "none" : e.InnerException.Message)), EventLogEntryType.Error);
            }

			// service install complete, clean up
        	AddEventLog(string.Format("CENTRO Publisher Service Install Complete on {0} {1}", DateTime.Now.ToLongDateString(), DateTime.Now.ToLongTimeString()), EventLogEntryType.Information);
        }

        /// <summary>
        /// Uses the same account handling as Install, then stops the service and removes it. Each
        /// early return after a logged error leaves the service registered.
        /// </summary>
        public override void Uninstall(System.Collections.IDictionary stateSaver)
        {
        	if (Context.Parameters.ContainsKey("Username")) 
        	{
        		serviceProcessInstaller.Account = ServiceAccount.User;
        		serviceProcessInstaller.Username = Context.Parameters["Username"];
				if (AccountPassword != null)
				{	
					serviceProcessInstaller.Password = AccountPassword;
				}
			}
        	        	
            ServiceController service = null;
            
            // Stop the service
            try
            {
                // A failure to create the controller returns before any stop or removal is
                // attempted.
                service = new ServiceController(serviceInstaller.ServiceName);
            } 
            catch (System.ArgumentException ae)
            {
                AddEventLog("Failed to UnInstall CENTRO Publisher Service\r\ndetails:\r\n - ServiceController.ArgumentException;\r\n - " + ae.Message, EventLogEntryType.Error);
    
                return;
            }
            catch (System.Configuration.Install.InstallException ie)
            {
                AddEventLog("Failed to UnInstall CENTRO Publisher Service\r\ndetails:\r\n - ServiceController.InstallException;\r\n - " + ie.Message, EventLogEntryType.Error);
    
                return;
            }
            
            try
            {
                // Reading Status throws InvalidOperationException when the service is not
                // registered; the handler below logs that and returns, so base.Uninstall is not
                // reached.
                if (service != null && service.Status != ServiceControllerStatus.Stopped)
                {
                    service.Stop();

                    // No timeout is given, so Uninstall waits until the service reports Stopped
                    // before removing it.
                    service.WaitForStatus(ServiceControllerStatus.Stopped);
                    AddEventLog(string.Format("CENTRO Publisher Service has been Stopped successfully, status is now {0}", service.Status.ToString()), EventLogEntryType.Information);
                }
                else
                {
                    if (service == null) 
                    {
                        AddEventLog("CENTRO Publisher Service not installed and not found with Windows service Controller", EventLogEntryType.Error);
                        return;
                    }
                    else
                    {
                        AddEventLog(string.Format("CENTRO Publisher Service cannot be stopped, status is now {0}", service.Status.ToString()), EventLogEntryType.Warning);
                    }
				}

            }
            catch (System.InvalidOperationException ioe)
            {
                AddEventLog("Failed to UnInstall CENTRO Publisher Service\r\ndetails:\r\n - ServiceController.InvalidOperationException;\r\n - " + ioe.Message, EventLogEntryType.Error);
                return;
            }            
            
            // Uninstall service
            try 
            {
				// base.Uninstall runs the child installers added in InitializeComponent, which
				// remove the registration.
				base.Uninstall(stateSaver);

                AddEventLog("CENTRO Publisher Service has been Uninstalled successfully", EventLogEntryType.Information);
    
            }
            catch(System.ArgumentException bae)
            {
                // Only the inner exception's message, or "none" when there is no inner exception,
                // survives the rethrow; Program.Main logs that text.
                throw new System.ArgumentException(bae.InnerException == null ? "none" : bae.InnerException.Message);
            }
            catch(System.Configuration.Install.InstallException bie)
            {
                throw new System.Configuration.Install.InstallException(bie.InnerException == null ? "none" : bie.InnerException.Message);
            }
        }
        
		/// <summary>
		/// Registers all four sources this program writes to under the "Pellenix CENTRO" log, so
		/// CENTROPublisherService.AddEventLog finds its source afterwards. Creating sources needs
		/// administrative rights. Any failure here is swallowed, so logging never aborts an
		/// install.
		/// </summary>
		public static void AddEventLog(string eventLog, EventLogEntryType eventType = EventLogEntryType.Information) 
		{ 
			try 
			{
				if (!EventLog.SourceExists("CENTRO Publisher Service Installer"))
				{ 
					EventLog.CreateEventSource("CENTRO Publisher Service Installer", "Pellenix CENTRO"); 
				} 
				if (!EventLog.SourceExists("CENTRO Publisher Service")) 
				{ 
					EventLog.CreateEventSource("CENTRO Publisher Service", "Pellenix CENTRO");
				} 
				if (!EventLog.SourceExists("CENTRO Publisher Service Core")) 
				{ 
					EventLog.CreateEventSource("CENTRO Publisher Service Core", "Pellenix CENTRO");
				} 
				if (!EventLog.SourceExists("CENTRO Publisher Service database")) 
				{ 
					EventLog.CreateEventSource("CENTRO Publisher Service database", "Pellenix CENTRO");
				} 

				// Entries are written under the installer's own source; the other three sources
				// are only registered here for later use.
				EventLog log = new EventLog("Pellenix CENTRO", ".", "CENTRO Publisher Service Installer"); 
				log.WriteEntry(eventLog, eventType);
			} 
			catch (System.Exception) 
			{ 
				// do nothing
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
        /// Sets the defaults that Install and Uninstall may override: LocalSystem with no
        /// credentials, automatic start, the name from ServiceName and a description that includes
        /// the assembly version. Both installers go into Installers, which base.Install and
        /// base.Uninstall run in that order.
        /// </summary>
        private void InitializeComponent()
        {
            serviceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            serviceProcessInstaller.Account = ServiceAccount.LocalSystem;
            serviceProcessInstaller.Password = null;
            serviceProcessInstaller.Username = null;

            serviceInstaller = new System.ServiceProcess.ServiceInstaller();
			Assembly myAssembly = Assembly.GetExecutingAssembly();

            serviceInstaller.Description = string.Format("Pellenix CENTRO {0} - CENTRO Publisher Service for publishing CAD file out of SQL DataBase Queue", ApplicationInfo.GetVersion(myAssembly));
            serviceInstaller.ServiceName = ProjectInstaller.ServiceName;
            serviceInstaller.StartType = ServiceStartMode.Automatic;
            
            Installers.Add(serviceProcessInstaller);
            Installers.Add(serviceInstaller);
        }

	    /// <summary>
	    /// Used by the service installer and by every ServiceController lookup in Program.Main. It
	    /// must match the ServiceName that CENTROPublisherService sets in its own
	    /// InitializeComponent.
	    /// </summary>
	    public static string ServiceName
	    {
	        get { return "CENTROPublisherService"; }
	    }
	    	
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Kept as fields so Install and Uninstall can change the account after the constructor has
        /// run.
        /// </summary>
        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller;
        private System.ServiceProcess.ServiceInstaller serviceInstaller;
    }
}
