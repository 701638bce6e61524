/*
 * Polls a job's source folder on a timer and raises Changed events for files that are new, altered
 * or re-added compared with their database records. The constructor starts a System.Timers.Timer
 * that first fires after one second and then every configured interval. Each tick is guarded
 * against overlap and termination and calls ProcessSentinelJob. That method rescans only once the
 * interval since the last scan has passed, then records scan time and counts in the database.
 * FindAllPublisherJobs walks the files matching Filter, compares them with their stored size and
 * times, and recurses into subfolders. Terminate and UnInitializeScanner stop the timer and wait
 * for a running tick to finish.
 */
using pellenix.publisher.sentinel.system;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;

namespace pellenix.publisher.sentinelService.source
{
    public class NetFileSystemWatcher
    {

        public enum FindJobsOption
        {
            None,
            DetectAll
        }

        /// <summary>
        /// Backing delegate for Changed. FindAllPublisherJobs reads it directly, both to stop
        /// scanning when nobody subscribes and to raise events synchronously on the timer thread.
        /// </summary>
        private FileSystemEventHandler _Event;

        private readonly SentinelJob m_sentinelJob;
        private System.Timers.Timer m_scannerTimer;
        /// <summary>
        /// Set while a tick runs. It keeps overlapping timer callbacks out and lets
        /// UnInitializeScanner and CanBeDestroyed wait for the scan to end.
        /// </summary>
        private bool m_isInsideScannerTimer;
        /// <summary>
        /// Scan period in seconds; it is multiplied by 1000 for the timer interval.
        /// </summary>
        private long m_scanInterval;
        /// <summary>
        /// Set by Terminate. Ticks then return at once, and the scan loops break at the next file
        /// or subfolder.
        /// </summary>
        public bool m_isNeedBreak;

        public event FileSystemEventHandler Changed
        {
            // Lock-free subscribe: the combined delegate is stored only if _Event still holds the
            // value that was read. Otherwise another thread changed it, and the loop retries with
            // the new value.
            add
            {
                FileSystemEventHandler handler;
                FileSystemEventHandler oldHandler;
                do
                {
                    oldHandler = _Event;
                    handler = (FileSystemEventHandler)System.Delegate.Combine(oldHandler, value);
                }
                while (Interlocked.CompareExchange(ref _Event, handler, oldHandler) != oldHandler);
            }
            // Same compare-and-retry loop as add, but removing the handler.
            remove
            {
                FileSystemEventHandler handler;
                FileSystemEventHandler oldHandler;
                do
                {
                    oldHandler = _Event;
                    handler = (FileSystemEventHandler)System.Delegate.Remove(oldHandler, value);
                }
                while (Interlocked.CompareExchange(ref _Event, handler, oldHandler) != oldHandler);
            }
        }

        /// <summary>
        /// Only watch files that match the specified file type(s).
        /// </summary>
        public string Filter { get; set; }

        /// <summary>
        /// Include subdirectories of the watched folder in the watch.
        /// </summary>
        /// <value>Default: false</value>
        public bool IncludeSubdirectories { get; set; }

        /// <summary>
        /// Watch files and/or directories based on their Size, CreationTime and LastWrite.
        /// </summary>
        public System.IO.NotifyFilters NotifyFilter { get; set; }

        /// <summary>
        /// The directory to watch.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// The timer starts here, so the first scan tick comes about one second after construction.
        /// </summary>
        public NetFileSystemWatcher(SentinelJob sentinelJob)
        { 
            m_sentinelJob = sentinelJob;
            InitializeScanner();
        }

        /// <summary>
        /// The break flag is set before waiting, so a running scan stops at its next file check
        /// instead of finishing the whole tree.
        /// </summary>
        public void Terminate()
        {
            m_isNeedBreak = true;
            UnInitializeScanner(false);
        }
        
        /// <summary>
        /// True once the timer is gone and no tick is inside its body.
        /// SentinelNetFileSystemWatcher.Terminate polls this after calling Terminate.
        /// </summary>
        public bool CanBeDestroyed()
        {
            return (m_scannerTimer == null && m_isInsideScannerTimer == false);
        }

        /// <summary>
        /// Calling this again tears down the existing timer first, waiting for any running tick to
        /// end.
        /// </summary>
        public void InitializeScanner()
        {
            if (m_scannerTimer != null)
            {
                UnInitializeScanner(false);
            }

            m_scanInterval = m_sentinelJob.Settings.Basic.Interval;

            // An Interval of 0 falls back to 1800 seconds, i.e. a 1,800,000 ms timer period once
            // the first tick adjusts it.
            if (m_scanInterval == 0)
            {
                m_scanInterval = 1800; // Default value 1800 Second
            }

            m_scannerTimer = new System.Timers.Timer();
            m_scannerTimer.Elapsed += new ElapsedEventHandler(OnScannerOnTimed);

            m_scannerTimer.Interval = 1000; // First time, the series of 1 second and then it will be changed to the desired schedule.
            if (m_scannerTimer.Interval > 0)
                m_scannerTimer.Start();

        }

        /// <summary>
        /// Function to unregister timer event
        /// </summary>
        /// <param name="callFromInsideTimer">Remember OnScannerOnTimed function that call this function in inside "if (m_isInsideScannerTimer || m_isNeedBreak) { return; }" position so that value callFromInsideTimer must be set to TRUE.</param>
        private void UnInitializeScanner(bool callFromInsideTimer = false)
        {
            // Stops and unhooks the timer. A new delegate for the same method and instance matches
            // the one added, so the removal takes effect.
            if (m_scannerTimer != null)
            {
                m_scannerTimer.Stop();

                // Unregister Event
                m_scannerTimer.Elapsed -= new ElapsedEventHandler(OnScannerOnTimed);

                // Check OnScannerOnTimed function is not running if this function called from extrenal of timer.
                if (callFromInsideTimer == false)
                {
                    // Polls every 100 ms until the running tick clears its flag. From inside the
                    // tick this would wait on itself forever, which is why callers there pass
                    // true.
                    while (m_isInsideScannerTimer == true)
                        Thread.Sleep(100);
                }

                m_scannerTimer = null;
            }
        }

        /// <summary>
        /// Elapsed runs on a thread-pool thread, so a tick can arrive while the previous one is
        /// still scanning; the flag check makes such ticks return.
        /// </summary>
        private void OnScannerOnTimed(object source, ElapsedEventArgs e)
        {
            if (m_isInsideScannerTimer == true || m_isNeedBreak == true)
                return;

            m_isInsideScannerTimer = true;

            try
            {
                // The first tick still has the 1000 ms start-up period. With an Interval of 600 it
                // becomes 600000 ms, and toggling Enabled restarts the countdown from now. Later
                // ticks already match and skip this step.
                if (m_scannerTimer.Interval != m_scanInterval * 1000)
                {
                    m_scannerTimer.Enabled = false;
                    m_scannerTimer.Interval = m_scanInterval * 1000;
                    m_scannerTimer.Enabled = true;
                }

                // RunOnlyOnce
                if (m_sentinelJob.Settings.Advanced != null && m_sentinelJob.Settings.Advanced.RunOnlyOnce == true)
                {
                    // RunOnlyOnce removes the timer from inside the tick, so no further ticks
                    // come. If a scan was already recorded nothing more runs; otherwise this one
                    // scan proceeds.
                    UnInitializeScanner(true);

                    if (m_sentinelJob.LastScanDateTime != null)
                    {
                        // Cleared before the early return so that CanBeDestroyed can report true.
                        m_isInsideScannerTimer = false;
                        return;
                    }
                }

                ProcessSentinelJob();
            }
            catch (Exception ex)
            {
                // An exception ends only this tick; a timer that is still set keeps firing, and
                // its next tick tries again.
                WriteExceptionToLog("FileSystemWatcher in Timer function", ex);
            }

            // Placed after the catch, so a caught exception does not leave the overlap guard set.
            m_isInsideScannerTimer = false;
        }

        private void ProcessSentinelJob()
        {
            SentinelJob sentinelJob = m_sentinelJob;
            // Uses the raw setting rather than m_scanInterval, so with Interval 0 the span is zero
            // and every tick rescans. With no previous scan, MinValue makes the elapsed time huge,
            // so the first tick scans.
            TimeSpan                    span        = TimeSpan.FromSeconds(sentinelJob.Settings.Basic.Interval);
            DateTime lastScanDateTime = DateTime.MinValue;
            if (sentinelJob.LastScanDateTime != null)
                lastScanDateTime = (DateTime)sentinelJob.LastScanDateTime;
            TimeSpan                    elapseTime  = DateTime.UtcNow - lastScanDateTime;

            // check if it's time to rescan directory again.
            if (span <= elapseTime)
            {
                // Clear publishing count number
                sentinelJob.LastPublishingCount = 0;

                // Get directory info
                DirectoryInfo directory = null;
                try
                {
                    // An invalid Source path makes the constructor throw. The error is logged and
                    // this scan is abandoned without updating LastScanDateTime, so the next tick
                    // tries again.
                    directory = new DirectoryInfo(sentinelJob.Settings.Basic.Source);
                }
                catch (Exception e)
                {
                    WriteExceptionToLog($"ProcessSentinelJob/Getting Directory info", e);
                    return;
                }

                // A missing folder likewise leaves the scan time and counts untouched.
                if (true == directory.Exists)
                {
                    DateTime scanStartTime = DateTime.UtcNow;

                    // Reset before the walk. FindAllPublisherJobs increments it for each existing
                    // listed file in every folder it visits.
                    sentinelJob.LastScanCount = 0;
                    FindAllPublisherJobs(directory, FindJobsOption.None);

                    // Recorded in UTC, matching the UtcNow comparison used to decide when to
                    // rescan.
                    sentinelJob.LastScanDateTime = DateTime.UtcNow;

                    TimeSpan scanTime = DateTime.UtcNow - scanStartTime;
                    sentinelJob.AmountTimeLastScaning = scanTime;
                    
                    SentinelDBManager dbManager = new SentinelDBManager();
                    dbManager.UpdateSJLastScanDateTime((int)sentinelJob.JobId, (DateTime)sentinelJob.LastScanDateTime);
                    dbManager.UpdateSJAmountTimeLastScaning((int)sentinelJob.JobId, scanTime);
                    dbManager.UpdateSJLastScanCount((int)sentinelJob.JobId, sentinelJob.LastScanCount);
                }
            }
        }
        /// <summary>
        /// Scans one folder and raises at most one event per file. It then recurses into subfolders
        /// when the job's IncludeSubFolders setting allows; the recursive calls use the default
        /// option.
        /// </summary>
        public void FindAllPublisherJobs(System.IO.DirectoryInfo di, FindJobsOption detectOption = FindJobsOption.None)
        {
            // Filled by the database lookup for each file; declared once for the whole folder.
            Elements    dbElement = default(Elements);

            SentinelJob sentinelJob = m_sentinelJob;

            // Get File List
            List<FileInfo> fis = null;

            try
            { 
                // An empty or null Filter keeps every file; otherwise each name must match the
                // mask. A listing failure logs the error and skips this folder and its subfolders.
                fis = di.GetFiles().Where(f => string.IsNullOrEmpty(Filter) || pellenix.publisher.sentinel.utils.FileMask.Matches(f.Name, Filter)).ToList();
            }
            catch(Exception eFileInfo)
            {
                WriteExceptionToLog($"Get file list", eFileInfo);
                return;
            }

            foreach (FileInfo fi in fis)
            {
                if (m_isNeedBreak == true)
                    break;

                if (fi.Exists == true)
                {
                    // Counted before the existing-files check and the database lookup, so
                    // LastScanCount includes files that raise no event.
                    m_sentinelJob.LastScanCount++;

                    long jobTime = m_sentinelJob.JobCreateDateTime.Ticks;

                    // Check need processing by includeExistingFiles
                    try
                    {
                        // A file is skipped only when both its creation and last-write times
                        // precede job creation. An older file written after the job was created is
                        // still processed.
                        if (sentinelJob.Settings.Basic.ProcessExistingFiles == false)
                        {
                            //when job started, do not count as publishing any existing files
                            if (fi.CreationTimeUtc.Ticks < jobTime 
                                && fi.LastWriteTimeUtc.Ticks < jobTime) 
                                continue;
                        }
                    }
                    catch(Exception e2)
                    {
                        WriteExceptionToLog($"Getting processing FileInfo object", e2);
                        continue;
                    }

                    // Check db
                    string elementKey = fi.FullName;

                    // Path is given a trailing directory separator so that removing it from the full name
                    // leaves a relative key, e.g. C:\src\a\b.txt with Path C:\src\ gives a\b.txt
                    // and base C:\src\.
                    if (Path[Path.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                    {
                        // This writes the public Path property itself, so the separator is added
                        // once and kept for later files and recursive calls.
                        Path = Path + System.IO.Path.DirectorySeparatorChar;
                    }

                    string pathKey = elementKey.Replace(Path, "");

                    string basePath = elementKey.Replace(pathKey, "");

                    try
                    {
                        SentinelDBManager dbManager = new SentinelDBManager();
                        // A false return skips the file. Otherwise dbElement holds the stored
                        // record, and the branch below treats null as a file with no record.
                        if (dbManager.GetElementBySource(m_sentinelJob.JobId, fi.FullName, ref dbElement) == false)
                            continue;
                    }
                    catch(Exception eDBManager)
                    {
                        // Database errors skip only this file.
                        WriteExceptionToLog($"Checking file in DB", eDBManager);
                        continue;

                    }

                    // With no subscribers nothing can be reported, so this folder's loop stops and
                    // the subfolder step below returns too.
                    if (_Event == null)
                        break;

                    // Processing
                    if (dbElement == null)
                    {
                        // Not exist in DB
                        var args = new FileSystemEventArgs(WatcherChangeTypes.Created, basePath, pathKey);
                        // Handlers run synchronously on the timer thread before the next file is
                        // examined.
                        _Event(this, args);
                    }
                    else
                    {
                        WatcherChangeTypes? changeType = null;

                        // Exist in DB
                        try
                        {
                            // Only the properties enabled in NotifyFilter are compared. A detected
                            // change wins over status: a deleted record whose file also differs in
                            // size reports Changed, not Created.
                            if ((NotifyFilter.HasFlag(NotifyFilters.Size) && dbElement.SOURCE_FILE_SIZE != fi.Length) || (
                                (NotifyFilter.HasFlag(NotifyFilters.CreationTime) && dbElement.SOURCE_CREATETIME != fi.CreationTime.Ticks) ||
                                (NotifyFilter.HasFlag(NotifyFilters.LastWrite) && dbElement.SOURCE_MODIFIED != fi.LastWriteTime.Ticks)))
                            {
                                // There is changed in file, Source Size
                                changeType = WatcherChangeTypes.Changed;
                            }
                            else if (dbElement.ELEMENT_STATUS == (int)ElementStatus.Deleted)
                            {
                                // It's deleted element, so it means that added element.
                                changeType = WatcherChangeTypes.Created;
                            }
                        }
                        catch(Exception eChecking)
                        {
                            // If the attributes cannot be read, the file raises no event in this
                            // scan and is examined again on the next one.
                            WriteExceptionToLog($"Checking file attributes", eChecking);
                            continue;
                        }

                        // Unchanged files whose record is not marked deleted raise nothing.
                        if (changeType != null)
                        {
                            var args = new FileSystemEventArgs((WatcherChangeTypes)changeType, basePath, pathKey);
                            _Event(this, args);
                        }
                    }
                }
            }

            // Subfolers
            if (sentinelJob.Settings.Basic.IncludeSubFolders == false || m_isNeedBreak == true || _Event == null)
                return;

            // Get Folder List
            List<DirectoryInfo> dis = new List<DirectoryInfo>();

            try
            {
                // A failure listing subfolders logs the error and skips all of them. Files already
                // handled in this folder keep their events.
                dis = di.GetDirectories().ToList();
            }
            catch (Exception eDir)
            {
                WriteExceptionToLog($"Scan sub-directories", eDir);
                return;
            }

            foreach (DirectoryInfo ndi in dis)
            {
                if (m_isNeedBreak == true)
                    break;
                // Depth-first: each subfolder's files and its own subfolders are finished before
                // the next sibling. The break flag is checked between siblings.
                FindAllPublisherJobs(ndi);
            }
        }

        /// <summary>
        /// Logs the place and message followed by the inner exception's message, if any, as an
        /// Error entry unless another type is given.
        /// </summary>
        static void WriteExceptionToLog(string place, Exception e, EventLogEntryType type = EventLogEntryType.Error)
        {
            var innerEx = e.InnerException == null ? string.Empty : e.InnerException.Message;

            string strLog = $"{place}: {e.Message} {innerEx}";

            CENTROSentinelService.AddEventLog(strLog, type, "CENTRO Sentinel Service");
        }
    }
}
