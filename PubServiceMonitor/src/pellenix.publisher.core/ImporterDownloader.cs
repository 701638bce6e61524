/*
 * Downloads one importer package to a target file with WebClient's asynchronous download and lets
 * a caller block until it ends. StartDownload begins the transfer and returns at once, and
 * progress events update LastPercentage. The completion handler records either success or
 * LastError, disposes the client and sets a manual-reset event, which WaitForComplete waits on. A
 * failure to start, such as a malformed url, records LastError and sets the same event, so a
 * waiter does not hang in that case.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Threading;
using pellenix.import;

namespace pellenix.publisher.core
{
    /// <summary>
    /// Downloads an importer package from its url into a local file in the background, keeping the
    /// last progress percentage.
    /// </summary>
    public class ImporterDownloader
    {
        private readonly ImporterDescriptor m_importer;
        private readonly string m_targetFile;
        /// <summary>
        /// Manual reset: once set it stays set, so every later WaitForComplete returns true at
        /// once.
        /// </summary>
        private readonly ManualResetEvent m_complete = new ManualResetEvent(false);

        public int LastPercentage { get; private set; }
        public bool DownloadSuccess { get; private set; }
        public string LastError { get; private set; }

        public ImporterDownloader(ImporterDescriptor importer, string targetFile)
        {
            m_importer = importer;
            m_targetFile = targetFile;
        }

        public void StartDownload()
        {
            var client = new WebClient();
            client.DownloadProgressChanged += (s, e) => LastPercentage = e.ProgressPercentage;
            client.DownloadFileCompleted += (s, e) => Completed(client, e);
            try
            {
                client.DownloadFileAsync(new Uri(m_importer.DownloadUrl), m_targetFile);
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                client.Dispose();
                m_complete.Set();
            }
        }

        /// <summary>True once the download has ended (successfully or not) within the time given.</summary>
        public bool WaitForComplete(int milliseconds)
        {
            return m_complete.WaitOne(milliseconds);
        }

        private void Completed(WebClient client, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
                LastError = e.Error.Message;
            else if (e.Cancelled)
                LastError = "Download cancelled";
            else
            {
                // On success the percentage becomes 100, whatever the progress events last
                // reported.
                LastPercentage = 100;
                DownloadSuccess = true;
            }
            client.Dispose();
            m_complete.Set();
        }
    }
}
