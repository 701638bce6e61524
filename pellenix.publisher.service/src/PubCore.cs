/*
 * Hosts the publisher either as a Windows service or as a console program, and Program.Main
 * chooses between them from the first command-line argument. With -startasapp, a ServiceCore runs
 * in the console until it signals an event. With -install or -uninstall, Main drives
 * ProjectInstaller through an AssemblyInstaller, and with no argument it hands a
 * CENTROPublisherService to the service control manager. CENTROPublisherService forwards start,
 * stop, pause and continue to a ServiceCore and logs each outcome instead of letting exceptions
 * escape. The configuration classes describe a plugins list whose entries each name an assembly, a
 * file and an execution time.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Timers;
using System.Threading;
using System.Diagnostics;
using System.Xml.XPath;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Configuration.Install;
using System.Security;
using System.ServiceProcess;
using pellenix.publisher.system;
using pellenix.licensing;

namespace pellenix.publisher.service
{
	/// <summary>
	/// Exposes the plugins element as a PluginsCollection. With IsDefaultCollection false, the
	/// entries sit inside their own plugins element rather than directly in the section.
	/// </summary>
	class PellenixSettingsSection: System.Configuration.ConfigurationSection
	{
		[ConfigurationProperty("plugins", IsDefaultCollection= false)]
		public PluginsCollection Plugins 
		{
            get 
            {
                return (PluginsCollection)base["plugins"];
            }
            set
            {
               	base["plugins"] = value;
            }
		}
	}
    [ConfigurationCollection(typeof(PluginConfigElement))]
	public class PluginsCollection : ConfigurationElementCollection
	{
        /// <summary>
        /// Gives the configuration reader an empty element to fill for each entry it reads.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
		{
			return new PluginConfigElement();
		}
        /// <summary>
        /// The assembly attribute is the key, so two entries with the same assembly value collide
        /// as duplicates in the collection.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
		{
			return ((PluginConfigElement)element).Assembly;
		}
	}
	/// <summary>
	/// One plugin entry. It needs an assembly attribute, which is also the key, and a file
	/// attribute, and its when attribute holds an ActionBase.ExecutionTime value.
	/// </summary>
	public class PluginConfigElement: ConfigurationElement
	{
        [ConfigurationProperty("assembly", IsRequired= true, IsKey= true)]
        public string Assembly 
        {
            get 
            {
                return (string)base["assembly"];
            }
            set
            {
               	base["assembly"] = value;
            }
		}
        [ConfigurationProperty("file", IsRequired = true)]
        public string File
        {
            get
            {
                return (string)base["file"];
            }
            set
            {
                base["file"] = value;
            }
        }
		/// <summary>
		/// when is marked required and also declares at_publish_finish as its default; the
		/// attribute text is read as the name of an ExecutionTime member.
		/// </summary>
		[ConfigurationProperty("when", DefaultValue = ActionBase.ExecutionTime.at_publish_finish, IsRequired= true)]
		public ActionBase.ExecutionTime When 
		{
			get {
				return (ActionBase.ExecutionTime)base["when"];
			}
			set {
				base["when"] = value;
			}
		}
	}
	
    /// <summary>
    /// A Process that also records the job it belongs to: the job id, the input job description
    /// file, the output result file and a PublishingResult returned as ExceptionResult.
    /// </summary>
    public class PubCoreProcess : Process
    {
        protected long m_jobID;
        protected string m_inputJobDescriptionFile;
        protected string m_outputJobResultFile;
        protected PublishingResult m_exceptionResult;

        public long JobID { get { return m_jobID; } }
        public string ResultFilePath { get { return m_outputJobResultFile; } }
        public string JobDescriptionFilePath { get { return m_inputJobDescriptionFile; } }
        public PublishingResult ExceptionResult { get { return m_exceptionResult; } }

        /// <summary>
        /// Until SetInfo is called, JobID returns 0 and the two paths and ExceptionResult return
        /// null.
        /// </summary>
        public void SetInfo(long jobID, string inputJobDescriptionFile, string outputJobResultFile, PublishingResult exceptionResult)
        {
            m_jobID = jobID;
            m_inputJobDescriptionFile = inputJobDescriptionFile;
            m_outputJobResultFile = outputJobResultFile;
            m_exceptionResult = exceptionResult;
        }

        /// <summary>
        /// Set to the UTC time at which the object was constructed; nothing in this class updates
        /// it afterwards.
        /// </summary>
        public DateTime m_lastRespondTime = DateTime.UtcNow;
    }
    
    /// <summary>
    /// Service shell around ServiceCore. Each control callback logs success, or logs the exception
    /// message instead of rethrowing it.
    /// </summary>
    public class CENTROPublisherService : System.ServiceProcess.ServiceBase
    {
        protected ServiceCore m_core;
        protected string m_assemblyName;
        private System.ComponentModel.IContainer components;

        public CENTROPublisherService()
        {
			// do not use ApplicationInfo there it is loading a way to early
            m_assemblyName = Assembly.GetExecutingAssembly().GetName().ToString();
            
            InitializeComponent();
        }

        /// <summary>
        /// Builds a new ServiceCore on every start. If construction or Start throws, the error is
        /// logged and OnStart still returns normally.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            try
            {
                m_core = new ServiceCore();
                m_core.Start();
                
				AddEventLog("The CENTRO Publisher Service successfully entered the starting state", EventLogEntryType.Information);
            }
            catch (System.Exception ex)
            {
                string eventLog = string.Format("{0} cannot start. Error: {1}", m_assemblyName, ex.Message);
                AddEventLog(eventLog, EventLogEntryType.Error);
            }
        }

        protected override void OnStop()
        {
            try
            {
                // If OnStart failed before m_core was assigned, m_core is null here, and the
                // resulting exception is logged as a stop error.
                m_core.Stop();
                AddEventLog("The CENTRO Publisher Service successfully entered the stopping state", EventLogEntryType.Information);
            }
            catch (System.Exception ex)
            {
                string eventLog = string.Format("{0} cannot stop. Error: {1}", m_assemblyName, ex.Message);
                AddEventLog(eventLog, EventLogEntryType.Error);
            }
        }
        
        /// <summary>
        /// Pause and Continue reach the service only because InitializeComponent sets
        /// CanPauseAndContinue.
        /// </summary>
        protected override void OnPause()
        {
        	try
        	{
        		m_core.Pause();
				AddEventLog(string.Format("{0} is paused", m_assemblyName), EventLogEntryType.Information);
			}
            catch (System.Exception ex)
            {
                string eventLog = string.Format("{0} cannot pause. Error: {1}", m_assemblyName, ex.Message);
                AddEventLog(eventLog, EventLogEntryType.Error);
            }
        }
        
        protected override void OnContinue()
        {
        	try
        	{
        		m_core.Continue();
				AddEventLog(string.Format("{0} is restarting", m_assemblyName), EventLogEntryType.Information);
        	}
            catch (System.Exception ex)
            {
                string eventLog = string.Format("{0} cannot continue. Error: {1}", m_assemblyName, ex.Message);
                AddEventLog(eventLog, EventLogEntryType.Error);
            }
        }

		/// <summary>
		/// Every custom command only produces a log entry; the value of cmd is not examined.
		/// </summary>
		protected override void OnCustomCommand(int cmd)
		{
			AddEventLog(string.Format("{0} received a command", m_assemblyName), EventLogEntryType.Information);
		}
		
		/// <summary>
		/// Writes under the "CENTRO Publisher Service" source, which ProjectInstaller.AddEventLog
		/// registers, and does not register it itself. Any failure, for example from missing
		/// rights, is swallowed.
		/// </summary>
		public static void AddEventLog(string eventLog, EventLogEntryType eventType = EventLogEntryType.Information) 
		{ 
			try 
			{ 
				EventLog log = new EventLog("Pellenix CENTRO", ".", "CENTRO Publisher Service"); 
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
		/// ServiceName must equal ProjectInstaller.ServiceName so the service control manager
		/// matches the running service to its registration.
		/// </summary>
		private void InitializeComponent()
		{
			this.ServiceName = "CENTROPublisherService";
			this.CanStop = true;
			this.CanPauseAndContinue = true;
		}
    }
    
    static class Program
    {
        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
		static extern bool AllocConsole();

		/// <summary>
		/// Shared by ConsoleCopyright and ConsoleSyntax so the console is allocated at most once
		/// per process.
		/// </summary>
		static bool console_exists = false;

		/// <summary>
		/// Returns 1 on success and 0 on failure, and returns 5 when installation fails with a
		/// SecurityException.
		/// </summary>
		static int Main(string[] args)
        {
        	int RESULT = 0;
        	
        	// Only the first argument is lowercased; the username and password are passed on
        	// exactly as given.
        	string arg = string.Empty;
        	if (args.Length > 0) 
        	{ 
				arg = args[0].ToLower();
			}
        	
        	if (arg == "-startasapp") 
        	{
        		// Start the Component as a console application
				ConsoleCopyright();
				
				Console.Out.WriteLine(string.Format("Starting CENTRO Publisher Service as console application"));
				Console.Out.WriteLine(string.Empty);
				
				// The event is handed to core.Start, and Main blocks on WaitOne until it is
				// signalled, which is how the console run ends.
				AutoResetEvent stopRunningEvent = new AutoResetEvent(false);
			    ServiceCore core = new ServiceCore();
			    core.Start(stopRunningEvent);

				stopRunningEvent.WaitOne();
			    
				Console.Out.WriteLine(string.Empty);
				Console.Out.WriteLine("Press any key to continue...");
				Console.ReadKey(true);
			    
			    RESULT = 1;
			}
			else if (arg == "-installservice" || arg == "-install") 
    		{
	            IDictionary savedState = new System.Collections.Hashtable();
    
	            try
	            {
				    string logFileArg = "/LogFile=PubServiceInstall.log";
					string usernameArg = string.Empty;
            		if (args.Length > 1) 
            		{
	 				   // args[1] becomes the /Username= option and args[2] ProjectInstaller.AccountPassword,
	 				   // which the installer does not write to its log file. Because
	 				   // both are positional, a password cannot be given without a username.
	 				   usernameArg = "/Username=" + args[1];
					}
            		if (args.Length > 2) 
            		{
					   ProjectInstaller.AccountPassword = args[2];
					}
					// Username can be "domain\user" or ".\user"
				    string[] commandLineOptions = 
				    {
				        logFileArg
				        , usernameArg
				    };
					
					// An existing registration is found by reading Status, which throws
					// InvalidOperationException for an unknown service. In that case control falls
					// through to the install code below; otherwise this branch only tries to start
					// the service and returns.
					try
					{
						ServiceController service = new ServiceController(ProjectInstaller.ServiceName);
			            var Status = service.Status;
						try
						{
				            if (service != null)
				            {
				           	 	// Example: a registered service in Stopped is started and awaited
				           	 	// without a time limit. If it reaches Running, Main returns 1 and
				           	 	// no reinstall happens.
				           	 	if (service.Status == ServiceControllerStatus.Stopped || service.Status == ServiceControllerStatus.StartPending)
				            	{
				                	service.Start();
				                	service.WaitForStatus(ServiceControllerStatus.Running);
				                
				                	if (service.Status == ServiceControllerStatus.Running) 
				                	{
					                	ProjectInstaller.AddEventLog(string.Format("CENTRO Publisher Service has been Started successfully, status is now {0}", service.Status.ToString()), EventLogEntryType.Information);

										RESULT = 1;
						            	return RESULT;
					                }
					            }
				            }
				        }
			            catch (Exception ex)
			            {
			            	ProjectInstaller.AddEventLog(string.Format("Failed to Start {1}{0}Exception: {2}{0}More details: {3}", Environment.NewLine, ProjectInstaller.ServiceName, ex.Message, (ex.InnerException == null ? "none" : ex.InnerException.Message)), EventLogEntryType.Error);	
						            
						    RESULT = 0;
						    return RESULT;
			            }
			            
	                    // Reached when the service exists but was neither Stopped nor
	                    // StartPending, or did not end up Running, so an install attempt on an
	                    // already running service returns 0.
	                    ProjectInstaller.AddEventLog(string.Format("{0} could not start. Service status is: {1}", ProjectInstaller.ServiceName, service.Status.ToString()), EventLogEntryType.Error);
						
						RESULT = 0;
						return RESULT;
			        }
			        catch (InvalidOperationException)
			        {
			        	// if we are here, the service has not been installed yet and will be installed now
			        }
	
					string assemblyName = System.Reflection.Assembly.GetExecutingAssembly().Location;
					// Location is the path of this executable, so AssemblyInstaller loads the same
					// assembly and finds ProjectInstaller through its RunInstaller attribute.
					AssemblyInstaller installer = new AssemblyInstaller(assemblyName, commandLineOptions);
					// A fresh InstallContext is built from commandLineOptions, and
					// ProjectInstaller reads Username from it.
					installer.UseNewContext = true;

					try
					{
						installer.Install(savedState);
					}
					catch (ArgumentException ae)
					{
						ProjectInstaller.AddEventLog(ae.Message, EventLogEntryType.Error);
						// Returns with RESULT still 0 and skips Commit.
						return RESULT;
					}
					catch (SecurityException se)
					{
						ProjectInstaller.AddEventLog(se.Message, EventLogEntryType.Error);
						RESULT = 5;
						return RESULT;
					}
					catch (Exception ie)
					{
						// Other errors are wrapped again with only their message and reach the
						// outer catch, which logs them and leaves RESULT at 0.
						throw new Exception(ie.Message);
					}

					// Commit runs only after Install returned without an exception, and it uses
					// the same savedState.
					installer.Commit(savedState);

					RESULT = 1;
				}
	            catch (Exception e)
	            {
	                ProjectInstaller.AddEventLog(string.Format("CENTRO Publisher Service installation failed{0}Exception: {1}{0}More details: {2}", Environment.NewLine, e.Message, (e.InnerException == null ? "none" : e.InnerException.Message)), EventLogEntryType.Error);
	            }
	    	}
        	else if (arg == "-uninstallservice" || arg == "-uninstall") 
	    	{
	            // Unlike the install path, this path does not first check for a registration;
	            // ProjectInstaller.Uninstall logs a service that cannot be found.
	            IDictionary savedState = new System.Collections.Hashtable();
	            
	            try
	            {
				    string logFileArg = "/LogFile=PubServiceUnInstall.log";
					string usernameArg = string.Empty;
            		if (args.Length > 1) 
            		{
	 				   usernameArg = "/Username=" + args[1];
					}
            		if (args.Length > 2) 
            		{
					   ProjectInstaller.AccountPassword = args[2];
					}
				    string[] commandLineOptions = 
				    {
				        logFileArg
				        , usernameArg
				    };
				    
				    string assemblyName = System.Reflection.Assembly.GetExecutingAssembly().Location;
	
	                AssemblyInstaller installer = new AssemblyInstaller(assemblyName, commandLineOptions);
	                installer.UseNewContext = true;
	                installer.Uninstall(savedState);

					RESULT = 1;
                }
                catch (Exception ex)
                {
			        // Any failure leaves RESULT at 0, and only the top-level exception message is
			        // logged.
			        ProjectInstaller.AddEventLog(string.Format("CENTRO Publisher Service Installer failed\r\ndetails:\r\n{0}", ex.Message), EventLogEntryType.Error);
                }
			}
        	else if (args.Length == 0)
    		{
    			// failure stays true unless no debugger host was detected and the service is
    			// registered in Stopped or StartPending; only then does Main go on to
    			// ServiceBase.Run.
    			bool failure = true;
    			bool found = false;
    			
				bool debugging = false;
	            ServiceControllerStatus status = ServiceControllerStatus.Stopped;

				// Determine if debugger is running to prevent starting service by debug with no install
    			if (System.Diagnostics.Process.GetCurrentProcess().MainModule.ModuleName.Contains(".vshost.exe"))
				{
					debugging = true;
				}

				try
				{
					ServiceController service = new ServiceController(ProjectInstaller.ServiceName);

				    // Reading Status throws for an unregistered service, so found is set only
				    // after the read succeeds.
				    status = service.Status;
					found = true;

					// avoid startup errors
					if (!debugging) 
					{
				        if (found)
						{
		            		if (status == ServiceControllerStatus.Stopped || status == ServiceControllerStatus.StartPending) 
		            		{
					        	// only one will be allowed to start as service, service starts only if it is not running
		            			failure = false;
		            		}
		            	}
		            }
	            }
	            catch (Exception ex)
	            {
	            	// Logged under the service's own source. found stays false here, so unless a
	            	// debugger host was detected, the console reports that the service is not
	            	// installed.
	            	CENTROPublisherService.AddEventLog(string.Format("Could not find CENTROPublisherService the start procedure cannot continue.{0}Exception: {1}{0}More details: {2}", Environment.NewLine, ex.Message, (ex.InnerException == null ? "none" : ex.InnerException.Message)), EventLogEntryType.Error);
				}
				
				if (failure) 
				{
					ConsoleCopyright();

					// The three messages are checked in order: debugger host first, then a missing
					// registration, then any other status.
					if (debugging)
					{
						Console.Error.WriteLine("CENTRO Publisher Service Start Failure: service could be not started from command line or a debugger");
						Console.Error.WriteLine("Please install CENTRO Publisher Service at first using -install command line argument");
		            	Console.Out.WriteLine(string.Empty);
		            }
		            else if (!found)
		            {
						Console.Error.WriteLine("CENTRO Publisher Service Start Failure: service is not installed");
						Console.Error.WriteLine("Please install CENTRO Publisher Service at first using -install command line argument");
		            	Console.Out.WriteLine(string.Empty);
		            }
		            else
		            {
						Console.Error.WriteLine("CENTRO Publisher Service Start Failure: service is not stopped");
						Console.Error.WriteLine(string.Format("CENTRO Publisher Service status is now {0}.", status.ToString()));
		            	Console.Out.WriteLine(string.Empty);
		            }
					
		            ConsoleSyntax();
		            
		            // RESULT is still 0 at this point.
		            return RESULT;
			    }
	
		        // Run as Windows service
		        ServiceBase[] ServicesToRun;
		        ServicesToRun = new ServiceBase[] 
		        { 
		            new CENTROPublisherService()
		        };

                // ServiceBase.Run blocks until the service control manager has stopped every
                // service in the array.
                ServiceBase.Run(ServicesToRun);

				RESULT = 1;
			}
			else
			{
				// display syntax help
				ConsoleCopyright();
				ConsoleSyntax();
			}
            return RESULT;
        }
        
		/// <summary>
		/// Allocates a console on first use and prints the product line built from the version of
		/// the calling assembly, which for the calls in Main is this executable.
		/// </summary>
		static void ConsoleCopyright() 
		{
			if (!console_exists) 
			{
				AllocConsole();
				console_exists = true;
			}

			// show product info
			Assembly myAssembly = Assembly.GetCallingAssembly();
			AssemblyName myAssemblyName = myAssembly.GetName();

		    Console.Out.WriteLine(string.Format("CENTRO Publisher Service {0}.{1}.{2}.{3} - Part of CENTRO {0}.{1}", myAssemblyName.Version.Major, myAssemblyName.Version.Minor, myAssemblyName.Version.Build, myAssemblyName.Version.Revision));
		    Console.Out.WriteLine("Copyright by Pellenix Inc. All Rights Reserved");
		    Console.Out.WriteLine(string.Empty);
		}
		
		/// <summary>
		/// Prints the usage text and then waits for a key, so the text stays readable in a newly
		/// allocated console before the process exits.
		/// </summary>
		static void ConsoleSyntax() 
		{
			if (!console_exists) 
			{
				AllocConsole();
				console_exists = true;
			}

			// show help syntax
		    Console.Out.WriteLine("Syntax: CENTROPublisherService [-?|-help] [-startasapp] [-installservice|-install [<Username> <Password>]] [-uninstallservice|-uninstall [<Username> <Password>]]");
		    Console.Out.WriteLine("\tno parameters: start as service by system");
		    Console.Out.WriteLine("\t-help|help|-?|?: display this help message");
		    Console.Out.WriteLine("\t-startasapp: starting PubService as console application");
		    Console.Out.WriteLine("\t-installservice|-install [<Username> <Password>]: installing CENTRO Publisher Service, <Username> - user account under which the service application will run, <Password> - account password");
		    Console.Out.WriteLine("\t-uninstallservice|-uninstall [<Username> <Password>]: uninstalling CENTRO Publisher Service, <Username> - user account under which the service application is running, <Password> - account password");
		    Console.Out.WriteLine(string.Empty);
		    
		    Console.Out.WriteLine(string.Empty);
		    Console.Out.WriteLine("Press any key to continue...");
		    Console.ReadKey(true);
		}
    }                                       // Program
}
