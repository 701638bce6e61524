using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using pellenix.publisher.system;
using log4net;
using log4net.Config;
using Microsoft.Win32;


namespace pellenix.publisher.plugins
{
    /// <summary>
    /// Publishing action that runs the ObnoLio file uploader after a job is published. Nothing is
    /// done before publishing.
    /// </summary>
    public class ObnoLioCentroConnectorV5 : IPublishingAction
    {
        bool IPublishingAction.IsVisible
        {
            get { return true; }
        }

        string IPublishingAction.Description
        {
            get { return "ObnoLio CENTRO 5.0 plugin assembly"; }
        }

        bool IPublishingAction.ExecutePrePublishing(PublishingJob job)
        {
            return true;
        }

        /// <summary>
        /// Returns false when the uploader or connection file path is missing from the registry,
        /// when the upload times out, or when it fails with an exception.
        /// </summary>
        bool IPublishingAction.ExecutePostPublishing(PublishingJob job, ref PublishingResult result)
        {
            // log settings file needs to be stored alongside the assembly
            string configFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The log settings file name is fixed and sits in the plugin's own directory.
            configFilePath = configFilePath + "\\PubCorePlugin.ObnoLio.CentroConnectorV5.log4net";

            // load it and set up the repeater to watch for changes
            XmlConfigurator.ConfigureAndWatch(new FileInfo(configFilePath));

            // The logger is named after this class, so the log4net settings can target it.
            ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

            try
            {
                if (log.IsDebugEnabled) log.Debug(string.Format("Started ExecutePostPublishing on ObnoLioCentroConnectorV5 job: {0}",
                    job.Source));

                // read the FileUploader path from registry
                string fileUploaderPath = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\Pellenix\\",
                    "ObnoLio.FileUploader.exe", "") as string;
                // The 32-bit view under Wow6432Node is tried first, then the native key. A missing
                // key gives null and a missing value gives the empty default, and both fall
                // through.
                if (string.IsNullOrEmpty(fileUploaderPath))
                {
                    fileUploaderPath = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Pellenix\\",
                        "ObnoLio.FileUploader.exe", "") as string;
                }

                if (string.IsNullOrEmpty(fileUploaderPath))
                {
                    if (log.IsErrorEnabled) log.Error(string.Format("ObnoLio.FileUploader.exe file path can't be found in registry"));

                    return false;
                }
                if (log.IsDebugEnabled) log.Debug(string.Format("ObnoLio.FileUploader.exe path read from registry is {0} ",
                    fileUploaderPath ?? "unspecified"));

                // read the connection file path from registry
                string connectionFilePath = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\Pellenix\\",
                    "ObnoLioConnectionFile", "") as string;
                if (string.IsNullOrEmpty(connectionFilePath))
                {
                    connectionFilePath = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Pellenix\\",
                        "ObnoLioConnectionFile", "") as string;
                }

                if (string.IsNullOrEmpty(connectionFilePath))
                {
                    if (log.IsErrorEnabled) log.Error(string.Format("ObnoLio connection file path can't be found in registry"));

                    return false;
                }
                if (log.IsDebugEnabled) log.Debug(string.Format("ObnoLio connection file path read from registry is {0} ",
                    connectionFilePath ?? "unspecified"));

                // the parameters to FileUploader: -f <source> -s <destination> -c <connection file>
                ProcessStartInfo procStartInfo = new ProcessStartInfo();
                procStartInfo.FileName = fileUploaderPath;
                // Each value is quoted because job paths and the connection file path may contain
                // spaces or quotes.
                procStartInfo.Arguments = "-f " + QuoteArgument(job.Source) + " -s " + QuoteArgument(job.Destination) + " -c " + QuoteArgument(connectionFilePath);

                if (log.IsDebugEnabled) log.Debug(string.Format(
                    "Arguments to ObnoLio.FileUploader.exe are {0}",
                    procStartInfo.Arguments));

                if (log.IsDebugEnabled) log.Debug(string.Format(
                    "ObnoLio.FileUploader.exe started"));

                // start the FileUploader process
                Process p = Process.Start(procStartInfo);

                // determine timeout from the settings in the job file
                int timeout = (int)job.TimeLimit.TotalMilliseconds;
                // Zero falls back to a 30 second default.
                if (timeout == 0)
                {
                    timeout = 30000;
                }

                // the process has 30 seconds (default or configured) to complete (30000 millisec = 30 seconds)
                if (!p.WaitForExit(timeout))
                {
                    // The process may exit between the wait and Kill, which then throws. That is
                    // caught here so a timeout still returns false.
                    try
                    {
                        p.Kill();
                        p.Close();

                        if (log.IsErrorEnabled) log.Error(string.Format(
                            "ObnoLio.FileUploader.exe killed after timeout of {0}",
                            timeout.ToString()));
                    }
                    catch (Exception ex)
                    {
                        if (log.IsErrorEnabled)
                        {
                            log.Error(string.Format("Exception thrown: {0}", ex.Message));
                            if (ex.InnerException != null)
                            {
                                log.Error(string.Format("Inner exception: {0}", ex.InnerException.Message));
                            }
                        }
                    }

                    // A timed-out upload reports failure whether or not the kill succeeded.
                    return false;
                }

                if (log.IsDebugEnabled) log.Debug(string.Format(
                    "ObnoLio.FileUploader.exe completed"));


            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                {
                    log.Error(string.Format("Exception thrown: {0}", ex.Message));
                    if (ex.InnerException != null)
                    {
                        log.Error(string.Format("Inner exception: {0}", ex.InnerException.Message));
                    }
                }

                // e.g. the uploader could not be started: nothing was uploaded
                return false;
            }

            return true;
        }

        // wraps a value in quotes so that it is passed as a single command line argument
        private static string QuoteArgument(string value)
        {
            if (value == null)
            {
                value = string.Empty;
            }

            StringBuilder quoted = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char ch in value)
            {
                // Backslashes are held back until the next character shows whether they must be
                // doubled.
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }

                // A backslash run before a quote is doubled and one more is added to escape the
                // quote. For example, a\"b becomes "a\\\"b".
                if (ch == '"')
                {
                    quoted.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    quoted.Append('\\', backslashes);
                }

                backslashes = 0;
                quoted.Append(ch);
            }

            // A trailing run is doubled so the closing quote is not escaped. For example, C:\dir\
            // becomes "C:\dir\\".
            quoted.Append('\\', backslashes * 2);
            quoted.Append('"');
            return quoted.ToString();
        }
    }
}
