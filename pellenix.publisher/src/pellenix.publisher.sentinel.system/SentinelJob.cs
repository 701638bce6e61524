/*
 * Holds one watched-folder job: its id, name, status, settings and run counters. It also turns
 * files found under its source folder into publishing requests. GetPublishingJobs runs
 * GetPublishingJob on each path. That method looks the file up through SentinelDBManager, applies
 * the file and folder masks from Settings.Basic, and saves the element as queued before building
 * the request. The request's destination comes from GetDestination, and its options and outputs
 * come from Settings.Actions. The settings travel as XML text through SettingsString, which
 * CompareDetails also uses to compare two jobs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Windows.Media;
using pellenix.publisher.sentinel.utils;
using pellenix.publisher.system;

namespace pellenix.publisher.sentinel.system
{
    /// <summary>
    /// A sentinel job: a watched folder with its settings (SettingsMaker) and its counters, as stored in
    /// [SentinelJobs]. Builds the publishing requests of the files found in its folder.
    /// </summary>
    public class SentinelJob
    {
        public long JobId { get; set; }
        public string JobName { get; set; }
        public SentinelJobStatus JobStatus { get; set; }
        public SettingsMaker Settings { get; set; }
        /// <summary>UTC; files older than this are not published unless ProcessExistingFiles.</summary>
        public DateTime JobCreateDateTime { get; set; }
        /// <summary>UTC time of the last folder scan, null before the first.</summary>
        public DateTime? LastScanDateTime { get; set; }
        public TimeSpan AmountTimeLastScaning { get; set; }
        public long LastScanCount { get; set; }
        public long LastPublishingCount { get; set; }
        public long PendingPublishingCount { get; set; }
        public long NthCurrentPubJob { get; set; }
        public long SuccessCount { get; set; }
        public long FailCount { get; set; }
        public TimeSpan AvgConvTime { get; set; }
        public double AvgCompRatio { get; set; }

        /// <summary>
        /// Each read serializes the settings afresh, with the actions rebuilt from their lists.
        /// Each write parses the text and replaces Settings with a new SettingsMaker over a copy of
        /// the parsed element. Text that is not well-formed XML makes XElement.Parse throw and
        /// leaves Settings unchanged.
        /// </summary>
        public string SettingsString
        {
            get { return Settings.GetSettingsInXml().ToString(); }
            set { Settings = new SettingsMaker(XElement.Parse(value)); }
        }

        /// <summary>
        /// Time stamp of the job's queue requests: null (now) unless the job is scheduled.
        /// </summary>
        public DateTime? PublishTime
        {
            // Date is stored as UTC ticks and Time as a TimeSpan, so their sum is a UTC instant,
            // returned here in local time. Asap defaults to true, so a job with no advanced
            // settings gets null.
            get
            {
                if (Settings.Advanced.Asap || !Settings.Advanced.DateExists)
                    return null;
                return (Settings.Advanced.Date + Settings.Advanced.Time).ToLocalTime();
            }
        }

        /// <summary>
        /// New jobs start with id -1 and stamp the current UTC time as JobCreateDateTime.
        /// </summary>
        public SentinelJob(string jobName, SettingsMaker settings, SentinelJobStatus status)
        {
            JobId = -1;
            JobName = jobName;
            Settings = settings;
            JobStatus = status;
            JobCreateDateTime = DateTime.UtcNow;
        }

        /// <summary>
        /// Only the id and the settings text are taken; name and status keep their defaults.
        /// JobCreateDateTime is the time of construction, not a stored value.
        /// </summary>
        public SentinelJob(long jobId, string settings)
        {
            JobId = jobId;
            SettingsString = settings;
            JobCreateDateTime = DateTime.UtcNow;
        }

        public SentinelJob(SentinelJob job)
        {
            JobId = job.JobId;
            JobName = job.JobName;
            JobStatus = job.JobStatus;
            // Settings is shared, not copied: both jobs refer to the same SettingsMaker, so a
            // change through one is seen by the other. The counters are plain values and are
            // copied.
            Settings = job.Settings;
            JobCreateDateTime = job.JobCreateDateTime;
            LastScanDateTime = job.LastScanDateTime;
            AmountTimeLastScaning = job.AmountTimeLastScaning;
            LastScanCount = job.LastScanCount;
            LastPublishingCount = job.LastPublishingCount;
            PendingPublishingCount = job.PendingPublishingCount;
            NthCurrentPubJob = job.NthCurrentPubJob;
            SuccessCount = job.SuccessCount;
            FailCount = job.FailCount;
            AvgConvTime = job.AvgConvTime;
            AvgCompRatio = job.AvgCompRatio;
        }

        /// <summary>
        /// True when both jobs show the same details (name, status, settings, counters).
        /// </summary>
        public bool CompareDetails(SentinelJob other)
        {
            // JobCreateDateTime is not compared. Settings are compared as serialized XML text, so
            // settings holding the same values with their elements in a different order count as
            // different.
            return other != null && JobId == other.JobId && JobName == other.JobName && JobStatus == other.JobStatus
                && SettingsString == other.SettingsString && LastScanDateTime == other.LastScanDateTime
                && AmountTimeLastScaning == other.AmountTimeLastScaning && LastScanCount == other.LastScanCount
                && LastPublishingCount == other.LastPublishingCount && PendingPublishingCount == other.PendingPublishingCount
                && NthCurrentPubJob == other.NthCurrentPubJob && SuccessCount == other.SuccessCount && FailCount == other.FailCount
                && AvgConvTime == other.AvgConvTime && AvgCompRatio == other.AvgCompRatio;
        }

        /// <summary>
        /// A colour of its own for each job id (golden-angle steps round the hue circle).
        /// </summary>
        public static SolidColorBrush computeColor(long jobId)
        {
            // Each id step turns the hue by about 137.5 degrees, so neighbouring ids land far
            // apart on the circle. Example: id 1 gives hue 137.508, sector 2 and x = 1 - |2.2918
            // mod 2 - 1| ≈ 0.292, so r=0, g=1, b≈0.292.
            double hue = (Math.Abs(jobId) * 137.508) % 360.0;
            double x = 1 - Math.Abs((hue / 60.0) % 2 - 1);
            double r = 0, g = 0, b = 0;
            // hue is below 360, so the sector is 0 to 5 and the default branch takes only sector
            // 5.
            switch ((int)(hue / 60.0))
            {
                case 0: r = 1; g = x; break;
                case 1: r = x; g = 1; break;
                case 2: g = 1; b = x; break;
                case 3: g = x; b = 1; break;
                case 4: r = x; b = 1; break;
                default: r = 1; b = x; break;
            }
            // saturation 0.6, value 0.85
            Func<double, byte> c = v => (byte)Math.Round((0.85 * (1 - 0.6) + 0.85 * 0.6 * v) * 255);
            // Each channel maps 0..1 onto 0.34..0.85 of 255, so every channel lies between 87 and
            // 217. The id 1 example becomes RGB(87, 217, 125); id 0 (hue 0, sector 0, x=0) gives
            // RGB(217, 87, 87).
            return new SolidColorBrush(Color.FromRgb(c(r), c(g), c(b)));
        }

        /// <summary>
        /// The publishing requests of the given files (see GetPublishingJob); files that need none are skipped.
        /// </summary>
        public ICollection<SentinelPubJobRequest> GetPublishingJobs(IEnumerable<string> files, bool checkElement)
        {
            // Input order is kept, and files for which GetPublishingJob returns null add nothing.
            // An empty or fully unchanged list therefore gives an empty collection.
            List<SentinelPubJobRequest> jobs = new List<SentinelPubJobRequest>();
            foreach (string file in files)
            {
                SentinelPubJobRequest job = GetPublishingJob(file, checkElement);
                if (job != null)
                    jobs.Add(job);
            }
            return jobs;
        }

        /// <summary>
        /// Builds the publishing request of one source file from the job's settings and records the file in
        /// [SentinelElements]. With checkElement the job's folder and file filters apply, a file gone is marked
        /// deleted, and a file already known with the same size and times gives null; without it (republish)
        /// the request is built for any existing file.
        /// </summary>
        public SentinelPubJobRequest GetPublishingJob(string source, bool checkElement)
        {
            // A new database manager is made per file. A false return from GetElementBySource ends
            // the call with null before the disk is checked. A null element afterwards is treated
            // as a file with no stored row yet.
            SentinelDBManager db = new SentinelDBManager();
            FileInfo fi = new FileInfo(source);
            Elements element = null;
            if (!db.GetElementBySource(JobId, fi.FullName, ref element))
                return null;

            // A vanished file is marked Deleted only during a checked scan, and only once; either
            // way no request is made.
            if (!fi.Exists)
            {
                if (checkElement && element != null && element.ELEMENT_STATUS != (int)ElementStatus.Deleted)
                    db.SetElementStatus(element.ID, ElementStatus.Deleted);
                return null;
            }

            // Example: Source C:\in\ gives root C:\in, and a file in C:\in\a\b gets relativeDir
            // a\b. A file directly in C:\in, or in a folder not starting with C:\in plus a
            // separator, gets an empty relativeDir and is handled as top-level.
            string root = Path.GetFullPath(Settings.Basic.Source).TrimEnd(Path.DirectorySeparatorChar);
            string relativeDir = fi.DirectoryName.StartsWith(root + Path.DirectorySeparatorChar) ? fi.DirectoryName.Substring(root.Length + 1) : string.Empty;

            if (checkElement)
            {
                // The bare file name must match an include mask and no exclude mask.
                if (!FileMask.Matches(fi.Name, Settings.Basic.FileInclude) || FileMask.Matches(fi.Name, Settings.Basic.FileExclude))
                    return null;
                if (relativeDir.Length > 0)
                {
                    if (!Settings.Basic.IncludeSubFolders)
                        return null;
                    // Every folder between the root and the file must pass the folder masks; for
                    // a\b both a and b are tested.
                    foreach (string folder in relativeDir.Split(Path.DirectorySeparatorChar))
                    {
                        if (!FileMask.Matches(folder, Settings.Basic.FolderInclude) || FileMask.Matches(folder, Settings.Basic.FolderExclude))
                            return null;
                    }
                }
                // A known file counts as unchanged only when its size, creation ticks and write
                // ticks (local time) all match. A row marked Deleted is requeued whenever the file
                // is back.
                if (element != null && element.ELEMENT_STATUS != (int)ElementStatus.Deleted && element.SOURCE_FILE_SIZE == fi.Length
                    && element.SOURCE_CREATETIME == fi.CreationTime.Ticks && element.SOURCE_MODIFIED == fi.LastWriteTime.Ticks)
                    return null;
            }

            // The element is saved as Queued before the request exists so that its id can go into
            // the request. A negative id from SaveElement ends the call with null.
            if (element == null)
                element = new Elements { ID = -1, SENTINELJOB_ID = JobId, SOURCE_FILE_NAME = fi.FullName };
            element.SOURCE_FILE_SIZE = fi.Length;
            element.SOURCE_CREATETIME = fi.CreationTime.Ticks;
            element.SOURCE_MODIFIED = fi.LastWriteTime.Ticks;
            element.ELEMENT_STATUS = (int)ElementStatus.Queued;
            long elementId = db.SaveElement(element);
            if (elementId < 0)
                return null;

            SentinelPubJobRequest request = new SentinelPubJobRequest(elementId);
            request.SetSource(fi.FullName);
            // GetDestination creates the destination folder as a side effect, even if the request
            // is never run.
            request.SetDestination(GetDestination(fi, relativeDir));

            // Every request gets all of the job's options and outputs. The outputs are built as
            // new elements in PublishingJob.JobNamespace on each call.
            foreach (OptionTagWrapper option in Settings.Actions.Options)
                request.AddProperty(option.Name, option.Value);
            foreach (XElement output in Settings.Actions.GetSettingsOutputs(PublishingJob.JobNamespace))
                request.AddOutput(output);
            return request;
        }

        /// <summary>
        /// Example with Destination D:\out, KeepSourceStructure set, relativeDir a\b and
        /// PreserveExt set: x.stl goes to D:\out\a\b\x.stl.3D. Without PreserveExt the name is
        /// x.3D.
        /// </summary>
        string GetDestination(FileInfo fi, string relativeDir)
        {
            string folder = Settings.Basic.Destination;
            if (Settings.Basic.KeepSourceStructure && relativeDir.Length > 0)
                folder = Path.Combine(folder, relativeDir);
            Directory.CreateDirectory(folder);

            string name = Settings.Advanced.PreserveExt ? fi.Name : Path.GetFileNameWithoutExtension(fi.Name);
            switch (Settings.Advanced.Value)
            {
                case ValueTagType.CurrentDateTime:
                    // The timestamp uses local time to the second and follows an underscore, so
                    // x.stl becomes x.stl_yyyyMMdd_HHmmss before the .3D extension.
                    name += "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                    break;
                case ValueTagType.VirtualDirCustom:
                    // The custom text is appended with no separator.
                    name += Settings.Advanced.Custom;
                    break;
            }

            string destination = Path.Combine(folder, name + ".3D");
            // With Overwrite off, numbered names are tried from 1 upward until a free one is
            // found: x.stl.3D, then x.stl_1.3D, x.stl_2.3D and so on.
            for (int i = 1; !Settings.Advanced.Overwrite && File.Exists(destination); i++)
                destination = Path.Combine(folder, string.Format("{0}_{1}.3D", name, i));
            return destination;
        }
    }
}
