/*
 * Appends timestamped lines to one log file in the temp folder, with each session framed by
 * StartBlock and EndBlock lines around its Add entries. Every append and the delete take one
 * static lock, so all instances in the process share the file without interleaving lines. I/O and
 * access errors on writing are swallowed, so logging never throws to the caller.
 */
using System;
using System.IO;

namespace PubServiceMonitor.source
{
    /// <summary>
    /// Log of the importer download and install dialog: one file in the temp folder, each session
    /// framed by a start and an end line.
    /// </summary>
    public class LogWriter
    {
        /// <summary>
        /// Static, so the lock is shared by every instance writing the same path.
        /// </summary>
        private static readonly object s_lock = new object();

        public string FilePath { get; private set; }

        public LogWriter()
        {
            FilePath = Path.Combine(Path.GetTempPath(), "PubServiceMonitor.Importers.log");
        }

        public void DeleteLog()
        {
            lock (s_lock)
            {
                if (File.Exists(FilePath))
                    File.Delete(FilePath);
            }
        }

        public void StartBlock()
        {
            Write(String.Format("===== Session started {0:yyyy-MM-dd HH:mm:ss} =====", DateTime.Now));
        }

        public void EndBlock()
        {
            Write(String.Format("===== Session ended {0:yyyy-MM-dd HH:mm:ss} =====", DateTime.Now));
        }

        public void Add(string message)
        {
            Write(String.Format("{0:HH:mm:ss.fff} {1}", DateTime.Now, message));
        }

        private void Write(string line)
        {
            try
            {
                lock (s_lock)
                {
                    // The file is opened, appended to and closed on each call, so it is created by
                    // the first write and begins afresh after DeleteLog.
                    File.AppendAllText(FilePath, line + Environment.NewLine);
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
