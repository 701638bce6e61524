/*
 * Chooses a run mode from the first command-line argument, compared case-insensitively. The modes
 * are: run SentinelServiceCore in a console until its stop event is signaled; install or uninstall
 * through an AssemblyInstaller that loads ProjectInstaller from this executable; or, with no
 * arguments, hand CENTROSentinelService to the service control manager. For install and uninstall,
 * the second and third arguments carry an account name and password. ConsoleCopyright and
 * ConsoleSyntax allocate a console once and record that in console_exists. Main returns 1 when a
 * mode completes, 5 for a security failure during install, and 0 for the other failures and for
 * help.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Configuration.Install;
using System.Collections;
using System.Reflection;
using System.Security;
using System.Threading;

using System.Diagnostics;
using System.Runtime.InteropServices;
using pellenix.publisher.system;

// Sentinel service entry point
namespace pellenix.publisher.sentinelService
{
    static class Program
    {
        /// <summary>
        /// Set on the first AllocConsole call so that the two output helpers never allocate twice.
        /// The -startasapp lines are written after ConsoleCopyright has already allocated.
        /// </summary>
        private static bool console_exists = false;

        /// <summary>
        /// Win32 call that gives the process a new console. It returns false if the process already
        /// has one, and the result is ignored here.
        /// </summary>
        [DllImport("Kernel32.dll")]
        private static extern bool AllocConsole();


        // Main entry point for the process
        static int Main(string[] args)
        {
            // Stays 0 unless a mode completes, so 0 means failure, help, or refusal to start.
            int result = 0;
            string args_lower = string.Empty;

            // Only the first argument selects the mode. With no arguments, args_lower stays empty,
            // no named mode matches, and the args.Length == 0 branch runs.
            if (args.Length > 0)
                args_lower = args[0].ToLower();

            // Starting settings
            if (args_lower == "-startasapp")
            {
                ConsoleCopyright();

                Console.Out.WriteLine("Starting CENTRO Sentinel Service as console application");
                Console.Out.WriteLine(string.Empty);

                // Starting a head of core service
                AutoResetEvent stopEvent = new AutoResetEvent(false);
                // The core runs in this process without the service wrapper, so Main has to keep
                // the thread alive itself.
                SentinelServiceCore core = new SentinelServiceCore();
                core.Start(stopEvent);

                // Blocks the main thread until the event handed to core.Start is signaled; nothing
                // in Program sets it.
                stopEvent.WaitOne();

                Console.Out.WriteLine(string.Empty);
                Console.Out.WriteLine("Press any key to continue...");
                // Waits for a key so the allocated console stays readable after the core stops.
                Console.ReadKey(true);

                result = 1;
            }
            else if (args_lower == "-installservice" || args_lower == "-install")
            {
                // Holds the installation state; the same instance must reach both Install and
                // Commit.
                IDictionary stateSaver = new Hashtable();

                try
                {
                    string msgPellenix = "Starting CENTRO Sentinel Service Installer for install service";
                    msgPellenix += "\r\narguments: \r\n/LogFile=PubSentinelServiceInstall.log";

                    string userName = string.Empty;
                    if (args.Length > 1)
                    {
                        // Becomes an installer option: for "-install svcuser x", userName is
                        // "/Username=svcuser", which ProjectInstaller reads as
                        // Context.Parameters["Username"].
                        userName = "/Username=" + args[1];
                        msgPellenix = msgPellenix + "\r\n" + userName;
                    }
                    if (args.Length > 2)
                    {
                        // Stored in a static field that ProjectInstaller reads later in this same
                        // process.
                        ProjectInstaller.AccountPassword = args[2];
                    }

                    // service executable name
                    string serviceExe = System.Reflection.Assembly.GetExecutingAssembly().Location;
                    // When no account is given, userName stays an empty string and is still passed
                    // in the array. The password is never passed: the installer writes its context
                    // parameters to the log file, so ProjectInstaller.AccountPassword carries it.
                    string[] cmdline = { "/LogFile=PubSentinelServiceInstall.log", userName };

                    // Loads this executable as the installer assembly, so the RunInstaller-marked
                    // ProjectInstaller is found and run.
                    AssemblyInstaller installer = new AssemblyInstaller(serviceExe, cmdline);

                    // A fresh context is created from cmdline, so the /LogFile and /Username
                    // values become Context.Parameters.
                    installer.UseNewContext = true;

                    // the Install method puts the service instance
                    // settings, such as the commandline to invoke
                    // it on, into the state's dictionary:
                    try
                    {
                        installer.Install(stateSaver);
                    }
                    catch (ArgumentException ex)
                    {
                        ProjectInstaller.AddEventLog(ex.Message, EventLogEntryType.Error);
                        // Returns 0 without calling Commit.
                        return result;
                    }
                    catch (SecurityException ex)
                    {
                        // ProjectInstaller.Install rethrows privilege errors as SecurityException,
                        // so they land here instead of in the general handler.
                        ProjectInstaller.AddEventLog(ex.Message, EventLogEntryType.Error);
                        result = 5; // 5 Access Denied
                        return result;
                    }
                    catch (Exception ex)
                    {
                        // Rewrapped with only the message, so the outer catch logs that message
                        // and reports the inner detail as none.
                        throw new Exception(ex.Message);
                    }

                    // the Commit method signals that it is safe
                    // to save the state from a successful install
                    // and to let the .Net Framework perform the cleanup:
                    installer.Commit(stateSaver);

                    // Reached only after both Install and Commit returned without throwing.
                    result = 1;
                }
                catch (Exception ex)
                {
                    // Logged through ProjectInstaller.AddEventLog, which also creates the event
                    // sources if they are missing.
                    ProjectInstaller.AddEventLog(string.Format("CENTRO Sentinel Service Installer failed{0}Exception: {1}{0}More Details: {2}", Environment.NewLine, ex.Message, ex.InnerException == null ? "none" : ex.InnerException.Message), EventLogEntryType.Error);
                }
            }
            // Uninstalling settings
            else if (args_lower == "-uninstallservice" || args_lower == "-uninstall")
            {
                // No Commit step follows Uninstall, so this dictionary only serves the single
                // call.
                IDictionary stateSaver = new Hashtable();

                try
                {
                    string msgPellenix = "Starting CENTRO Sentinel Service Installer for uninstall service";
                    msgPellenix += "\r\narguments: \r\n/LogFile=PubSentinelServiceUninstall.log";

                    string userName = string.Empty;
                    if (args.Length > 1)
                    {
                        userName = "/Username=" + args[1];
                        msgPellenix = msgPellenix + "\r\n" + userName;
                    }
                    if (args.Length > 2)
                    {
                        ProjectInstaller.AccountPassword = args[2];
                    }

                    // service executable name
                    string serviceExe = System.Reflection.Assembly.GetExecutingAssembly().Location;
                    // Same argument layout as install, but writes to a separate log file.
                    string[] cmdline = { "/LogFile=PubSentinelServiceUninstall.log", userName };

                    AssemblyInstaller installer = new AssemblyInstaller(serviceExe, cmdline);

                    // Without a new context the /Username value would not reach
                    // ProjectInstaller.Uninstall.
                    installer.UseNewContext = true;
                    // ProjectInstaller.Uninstall stops a running service before removing it, and
                    // returns early without throwing when the service cannot be found or stopped,
                    // so result still becomes 1.
                    installer.Uninstall(stateSaver);

                    result = 1;
                }
                catch (Exception ex)
                {
                    ProjectInstaller.AddEventLog(string.Format("CENTRO Sentinel Service Installer failed{0}Exception: {1}{0}More details: {2}", Environment.NewLine, ex.Message, ex.InnerException == null ? "none" : ex.InnerException.Message), EventLogEntryType.Error);
                }
            }
            // Starting the sentinel service as a NT service
            else if (args.Length == 0)
            {
                // Checking that the service can start
                bool locServiceExists = false;
                bool statusCanStart = false;
                bool isApplication = false;
                ServiceControllerStatus status = ServiceControllerStatus.Stopped;

                // A module name containing ".vshost.exe" sets isApplication, which blocks the
                // service start even when the service is installed.
                if (System.Diagnostics.Process.GetCurrentProcess().MainModule.ModuleName.Contains(".vshost.exe"))
                    isApplication = true;

                try
                {
                    // Reading Status of a service that is not installed throws
                    // InvalidOperationException, so locServiceExists becomes true only when the
                    // lookup succeeds.
                    ServiceController sc = new ServiceController("CENTROSentinelService");
                    status = sc.Status;

                    locServiceExists = true;

                    if (!isApplication && locServiceExists)
                    {
                        // StartPending is accepted because the control manager launches this
                        // executable while the service is in that state; Running, Paused and other
                        // states are refused.
                        if (status == ServiceControllerStatus.Stopped || status == ServiceControllerStatus.StartPending)
                            statusCanStart = true;
                    }

                }
                catch (Exception ex)
                {
                    // A failed lookup is logged under the runtime source, not the installer one.
                    CENTROSentinelService.AddEventLog(string.Format("CENTRO Sentinel Service is not Installed{0}Exception: {1}{0}More details: {2}", Environment.NewLine, ex.Message, ex.InnerException == null ? "none" : ex.InnerException.Message), EventLogEntryType.Error, "CENTRO Sentinel Service");
                }

                // The messages are checked in order: host process, not installed, then wrong
                // state. For example, an installed service that is already Running reaches the
                // last branch.
                if (!statusCanStart)
                {
                    ConsoleCopyright();

                    if (isApplication)
                    {
                        Console.Error.WriteLine("CENTRO Sentinel Service Start Failure: service could be not started from command line or a debugger");
                        Console.Error.WriteLine("Please install CENTRO Sentinel Service at first using -install command line argument");
                        Console.Out.WriteLine(string.Empty);
                    }
                    else if (!locServiceExists)
                    {
                        Console.Error.WriteLine("CENTRO Sentinel Service Start Failure: service is not installed");
                        Console.Error.WriteLine("Please install CENTRO Sentinel Service at first using -install command line argument");
                        Console.Out.WriteLine(string.Empty);
                    }
                    else
                    {
                        Console.Error.WriteLine("CENTRO Sentinel Service Start Failure: service is not stopped");
                        Console.Out.WriteLine(string.Empty);
                    }

                    ConsoleSyntax();

                    return result;
                }

                // Starting the service
                ServiceBase[] ServicesToRun;
                ServicesToRun = new ServiceBase[] { new CENTROSentinelService() };
                // Run blocks until the control manager stops the service, and only then does Main
                // set its result.
                ServiceBase.Run(ServicesToRun);

                result = 1;
            }
            else
            {
                // Any unrecognized first argument, including -help and -?, ends here and returns 0
                // after the help text.
                ConsoleCopyright();

                ConsoleSyntax();
            }

            return result;
        }

        private static void ConsoleCopyright()
        {
            if (!console_exists)
            {
                AllocConsole();
                console_exists = true;
            }

            Assembly executingAssembly = Assembly.GetCallingAssembly();
            AssemblyName executingAssemblyName = executingAssembly.GetName();

            Console.Out.WriteLine("CENTRO Sentinel Service {0}.{1}.{2}.{3} - Part of Pellenix Publishing System {0}.{1}", executingAssemblyName.Version.Major, executingAssemblyName.Version.Minor, executingAssemblyName.Version.Build, executingAssemblyName.Version.Revision);
            Console.Out.WriteLine("Copyright by Pellenix Inc. All Rights Reserved");
            Console.Out.WriteLine(string.Empty);
        }

        /// <summary>
        /// Ends by waiting for a key, so every caller pauses here before Main returns.
        /// </summary>
        private static void ConsoleSyntax()
        {
            if (!console_exists)
            {
                AllocConsole();
                console_exists = true;
            }            

            Console.Out.WriteLine("Syntax: CENTROSentinelService [-?|-help] [-startasapp] [-installservice|-install [<Username> <Password>]] [-uninstallservice|-uninstall [<Username> <Password>]]");
            Console.Out.WriteLine("\tno parameters: start as service by system");
            Console.Out.WriteLine("\t-help|help|-?|?: display this help message");
            Console.Out.WriteLine("\t-startasapp: starting PubSentinelService as console application");
            Console.Out.WriteLine("\t-installservice|-install [<Username> <Password>]: installing CENTRO Sentinel Service, <Username> - user account under which the service application will run, <Password> - account password");
            Console.Out.WriteLine("\t-uninstallservice|-uninstall [<Username> <Password>]: uninstalling CENTRO Sentinel Service, <Username> - user account under which the service application is running, <Password> - account password");
            Console.Out.WriteLine(string.Empty);

            Console.Out.WriteLine(string.Empty);
            Console.Out.WriteLine("Press any key to continue...");
            Console.ReadKey(true);
        }
    }
}
