/*
 * Reads and writes the sentinel tables of the publisher database. Every database call goes through
 * Execute, Scalar or Query, each of which opens its own connection, runs one SQL batch and catches
 * every exception, storing its message in LastError and returning -1 or null, which the public
 * methods turn into false, -1, null or an empty list. Rows come back as object arrays read by
 * position and are mapped into SentinelJob, Elements, PublishedResult or SentinelServiceStatus. A
 * request's lifetime is keyed by its queue id: ReflectPublishJobInDb inserts it, QueuePublishStart
 * moves it from Submitted to InProgress, and QueuePublishComplete or CancelElements finishes it,
 * updating the job counters and element status in the same batch. Deleting and restarting jobs
 * only set flags, which ClearDeletedJobs and ProcessRestartedSentinelJob act on later.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using pellenix.publisher.service;
using pellenix.publisher.service.system;

namespace pellenix.publisher.sentinel.system
{
    /// <summary>
    /// Access to the sentinel tables of the publisher database (connection string "publisher_queue"):
    /// [SentinelJobs], [SentinelElements] (watched files), [SentinelResults] (one row per queue request),
    /// [SentinelService] (heartbeat and intervals) and [SentinelCheckedPaths]. Failures are kept in LastError.
    /// </summary>
    public class SentinelDBManager
    {
        /// <summary>
        /// Shared by every job query. ReadJobs reads the columns by position, so their order here
        /// must match its indexes r[0] to r[14]. The two subqueries average publish time in
        /// milliseconds and compression over this job's results with REQUEST_STATUS 4 (Succeeded)
        /// only; when there are none they yield NULL, which ReadJobs turns into zero.
        /// </summary>
        const string JobColumns = "j.[ID], j.[JOB_NAME], j.[SETTINGS], j.[JOB_STATUS], j.[CREATE_TIME], j.[LAST_SCAN_TIME], j.[LAST_SCAN_AMOUNT], " +
            "j.[LAST_SCAN_COUNT], j.[LAST_PUB_COUNT], j.[PENDING_PUB_COUNT], j.[NTH_CURRENT_PUB_JOB], j.[SUCCESS_COUNT], j.[FAIL_COUNT], " +
            "(SELECT AVG(r.[PUBLISH_TIME_MS]) FROM [SentinelResults] r WHERE r.[SENTINELJOB_ID] = j.[ID] AND r.[REQUEST_STATUS] = 4), " +
            "(SELECT AVG(r.[COMPRESSION]) FROM [SentinelResults] r WHERE r.[SENTINELJOB_ID] = j.[ID] AND r.[REQUEST_STATUS] = 4)";

        /// <summary>
        /// Positions 0 to 7 come from the result row and 8 to 13 from the joined element, in the
        /// order ReadElement expects from offset 8. Because ReadResults uses a LEFT JOIN, the
        /// element columns are NULL when no element row matches, and ReadResults tests index 8 for
        /// that.
        /// </summary>
        const string ResultColumns = "r.[ID], r.[QUEUE_ID], r.[SENTINELJOB_ID], r.[REQUEST_STATUS], r.[SUBMIT_TIME], r.[PUBLISH_START_TIME], " +
            "r.[PUBLISH_END_TIME], r.[RESULT_XML], e.[ID], e.[SOURCE_FILE_NAME], e.[SOURCE_FILE_SIZE], e.[SOURCE_CREATETIME], e.[SOURCE_MODIFIED], e.[ELEMENT_STATUS]";

        /// <summary>
        /// Set once in the constructor; it is null when the "publisher_queue" entry is missing, and
        /// every later database call then fails inside its try and records LastError.
        /// </summary>
        protected string m_connectionString;

        /// <summary>
        /// Holds the message of the latest exception caught by Execute, Scalar or Query. Nothing
        /// resets it after the constructor, so it may describe an earlier failure even after later
        /// calls succeed.
        /// </summary>
        public string LastError { get; protected set; }

        public SentinelDBManager()
        {
            ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings["publisher_queue"];
            m_connectionString = cs == null ? null : cs.ConnectionString;
            LastError = string.Empty;
        }

        #region Service

        /// <summary>Seconds between heartbeats, -1 when it can't be read.</summary>
        public int HeartBeatInterval
        {
            // The service settings live in the single row with ID 1. ToInt maps both a failed
            // query (null) and a NULL column to -1.
            get { return ToInt(Scalar("SELECT [HEARTBEAT_INTERVAL] FROM [SentinelService] WHERE [ID] = 1"), -1); }
        }

        /// <summary>Seconds between live cycles of the service, -1 when it can't be read.</summary>
        public int LiveCycleInterval
        {
            get { return ToInt(Scalar("SELECT [LIVECYCLE_INTERVAL] FROM [SentinelService] WHERE [ID] = 1"), -1); }
        }

        /// <summary>Records the service (re)start; false when the database can't be reached.</summary>
        public bool RegisterServiceReStart()
        {
            // STARTED and HEARTBEAT get the same local time, so Status reports the service alive
            // right after this call. The result is false unless exactly one row was updated, so a
            // missing row 1 counts as a failure.
            return Execute("UPDATE [SentinelService] SET [STARTED] = @now, [HEARTBEAT] = @now WHERE [ID] = 1", "@now", DateTime.Now) == 1;
        }

        /// <summary>
        /// Refreshes only HEARTBEAT with local time, the value Status compares with DateTime.Now.
        /// The result is false unless row 1 exists and was updated.
        /// </summary>
        public bool HeartBeat()
        {
            return Execute("UPDATE [SentinelService] SET [HEARTBEAT] = @now WHERE [ID] = 1", "@now", DateTime.Now) == 1;
        }

        /// <summary>
        /// The service is alive when its last heartbeat is at most two intervals (plus 5 s) old.
        /// </summary>
        public SentinelServiceStatus Status
        {
            get
            {
                // Reads the heartbeat, start time and interval of row 1. That row can be absent,
                // which gives an empty list.
                List<object[]> service = Query("SELECT [HEARTBEAT], [STARTED], [HEARTBEAT_INTERVAL] FROM [SentinelService] WHERE [ID] = 1");
                // A SELECT without FROM always yields exactly one row, so totals[0] exists
                // whenever the query succeeds. The literals 4 and 5 are the Succeeded and Failed
                // values of RequestStatus.
                List<object[]> totals = Query("SELECT (SELECT COUNT(*) FROM [SentinelResults] WHERE [REQUEST_STATUS] IN (4, 5)), " +
                    "(SELECT COUNT(*) FROM [SentinelResults] WHERE [REQUEST_STATUS] = 4), (SELECT COUNT(*) FROM [SentinelJobs] WHERE [DELETED] = 0), " +
                    "(SELECT AVG([PUBLISH_TIME_MS]) FROM [SentinelResults] WHERE [REQUEST_STATUS] = 4), " +
                    "(SELECT AVG([COMPRESSION]) FROM [SentinelResults] WHERE [REQUEST_STATUS] = 4)");
                // Returns null when either query failed or row 1 is missing.
                if (service == null || totals == null || service.Count == 0)
                    return null;

                DateTime? heartbeat = ToDate(service[0][0]);
                // A NULL interval defaults to 30 seconds, which makes the alive window 65 seconds.
                int interval = ToInt(service[0][2], 30);
                object[] t = totals[0];
                // AVG over no rows is NULL, so this stays null and the average time is shown as
                // "-".
                double? avgMs = t[3] is DBNull ? (double?)null : Convert.ToDouble(t[3]);
                // With a 30-second interval, a heartbeat 60 seconds old gives 60 <= 65, so the
                // service is alive; at 70 seconds it is not. An average of 95,000 ms is shown as
                // "00:01:35".
                return new SentinelServiceStatus
                {
                    IsAlive = heartbeat.HasValue && (DateTime.Now - heartbeat.Value).TotalSeconds <= 2 * interval + 5,
                    RunningSince = ToDate(service[0][1]),
                    PublishedCount = Convert.ToInt64(t[0]),
                    PublishedSuccessCount = Convert.ToInt64(t[1]),
                    SentinelCount = Convert.ToInt64(t[2]),
                    PublishedAverageTime = avgMs.HasValue ? TimeSpan.FromMilliseconds(avgMs.Value).ToString(@"hh\:mm\:ss") : "-",
                    AvgCompressionRatio = t[4] is DBNull ? 0 : Convert.ToDouble(t[4])
                };
            }
        }

        #endregion

        #region Jobs

        /// <summary>
        /// Returns every job not flagged deleted, in id order, or null when the query failed.
        /// </summary>
        public List<SentinelJob> GetSentinelJobs()
        {
            return ReadJobs("WHERE j.[DELETED] = 0");
        }

        /// <summary>Jobs to watch: not deleted, not switched off.</summary>
        public IList<SentinelJob> GetActiveSentinelJobs()
        {
            // Parameters are passed as name/value pairs. InActive is 2, so jobs with any other
            // status, Undefined included, are returned.
            return ReadJobs("WHERE j.[DELETED] = 0 AND j.[JOB_STATUS] <> @inactive", "@inactive", (int)SentinelJobStatus.InActive);
        }

        /// <summary>
        /// Returns jobs flagged by RestartSentinelJob that ProcessRestartedSentinelJob has not yet
        /// cleared.
        /// </summary>
        public List<SentinelJob> GetRestartedSentinelJobs()
        {
            return ReadJobs("WHERE j.[DELETED] = 0 AND j.[RESTART] = 1");
        }

        public SentinelJob GetSentinelJobById(long jobId)
        {
            // There is no DELETED filter, so a job that is marked deleted but not yet cleared is
            // still found. The result is null both when the query failed and when no row matches.
            List<SentinelJob> jobs = ReadJobs("WHERE j.[ID] = @id", "@id", jobId);
            return jobs == null ? null : jobs.FirstOrDefault();
        }

        /// <summary>Stores a new job; its id, or -1 (LastError says why).</summary>
        public long AddSentinelJob(SentinelJob job)
        {
            // The INSERT and SELECT SCOPE_IDENTITY() run in one command, so the scalar is the
            // identity of this insert. The create time is stored as UTC, and ReadJobs tags it Utc
            // when reading it back.
            object id = Scalar("INSERT INTO [SentinelJobs] ([JOB_NAME], [SETTINGS], [JOB_STATUS], [CREATE_TIME]) VALUES (@name, @settings, @status, @created); " +
                               "SELECT SCOPE_IDENTITY()",
                               "@name", job.JobName, "@settings", job.SettingsString, "@status", (int)job.JobStatus, "@created", job.JobCreateDateTime.ToUniversalTime());
            // SCOPE_IDENTITY() comes back as a decimal, which Convert.ToInt64 accepts. A failed
            // Scalar (null) or a NULL identity gives -1.
            return id == null || id is DBNull ? -1 : Convert.ToInt64(id);
        }

        public bool UpdateSentinelJob(SentinelJob job)
        {
            // Only name, settings and status are written; counters and the DELETED and RESTART
            // flags keep their values. The result is false when no job has that id.
            return Execute("UPDATE [SentinelJobs] SET [JOB_NAME] = @name, [SETTINGS] = @settings, [JOB_STATUS] = @status WHERE [ID] = @id",
                           "@name", job.JobName, "@settings", job.SettingsString, "@status", (int)job.JobStatus, "@id", job.JobId) == 1;
        }

        public bool ChangeSentinelJobStatus(long jobId, SentinelJobStatus status)
        {
            return Execute("UPDATE [SentinelJobs] SET [JOB_STATUS] = @status WHERE [ID] = @id", "@status", (int)status, "@id", jobId) == 1;
        }

        /// <summary>Marks the job deleted; the service drops it (ClearDeletedJobs) on its next job update.</summary>
        public bool DeleteSentinelJob(long jobId)
        {
            // This is a soft delete: the job's results and elements stay until ClearDeletedJobs
            // removes them.
            return Execute("UPDATE [SentinelJobs] SET [DELETED] = 1 WHERE [ID] = @id", "@id", jobId) == 1;
        }

        /// <summary>
        /// Asks the service to rescan the job on its next job update; with queueProcessedFiles the files
        /// already published are queued again.
        /// </summary>
        public bool RestartSentinelJob(long jobId, bool queueProcessedFiles)
        {
            // Because of the DELETED = 0 filter, restarting a deleted or unknown job updates no
            // row and returns false. ProcessRestartedSentinelJob reads the RESTART_ALL flag
            // written here.
            return Execute("UPDATE [SentinelJobs] SET [RESTART] = 1, [RESTART_ALL] = @all WHERE [ID] = @id AND [DELETED] = 0",
                           "@all", queueProcessedFiles, "@id", jobId) == 1;
        }

        public bool ProcessRestartedSentinelJob(long jobId)
        {
            // Elements are deleted only when the job's RESTART_ALL is 1, after which
            // GetElementBySource finds none of the job's files. This statement must run before the
            // reset below, which clears RESTART_ALL. A result of zero rows still counts as
            // success.
            bool ok = Execute("DELETE FROM [SentinelElements] WHERE [SENTINELJOB_ID] = @id AND " +
                              "(SELECT [RESTART_ALL] FROM [SentinelJobs] WHERE [ID] = @id) = 1", "@id", jobId) >= 0;
            // Clearing RESTART drops the job from GetRestartedSentinelJobs, and LAST_SCAN_TIME
            // becomes NULL. The short-circuit skips this update when the delete failed.
            return ok && Execute("UPDATE [SentinelJobs] SET [RESTART] = 0, [RESTART_ALL] = 0, [LAST_SCAN_TIME] = NULL, [LAST_PUB_COUNT] = 0 WHERE [ID] = @id",
                                 "@id", jobId) >= 0;
        }

        public bool ClearDeletedJobs()
        {
            // Child rows are removed first (results, then elements) and the job rows last, because
            // each DELETE finds its rows through DELETED = 1 on the jobs. A result of >= 0 only
            // means no exception occurred.
            return Execute("DELETE FROM [SentinelResults] WHERE [SENTINELJOB_ID] IN (SELECT [ID] FROM [SentinelJobs] WHERE [DELETED] = 1); " +
                           "DELETE FROM [SentinelElements] WHERE [SENTINELJOB_ID] IN (SELECT [ID] FROM [SentinelJobs] WHERE [DELETED] = 1); " +
                           "DELETE FROM [SentinelJobs] WHERE [DELETED] = 1") >= 0;
        }

        /// <summary>Removes the files recorded for jobs that no longer exist.</summary>
        public bool ClearDeadElements()
        {
            // NOT IN compares against the ids of every existing job, including those flagged
            // deleted, so only elements whose job row is already gone are removed.
            return Execute("DELETE FROM [SentinelElements] WHERE [SENTINELJOB_ID] NOT IN (SELECT [ID] FROM [SentinelJobs])") >= 0;
        }

        public bool UpdateCounters(long jobId, long lastPublishingCount, long pendingPublishingCount, long nthCurrentPubJob)
        {
            // Overwrites the three counters with absolute values, whereas the Increment methods
            // below add one in SQL without reading the value first.
            return Execute("UPDATE [SentinelJobs] SET [LAST_PUB_COUNT] = @last, [PENDING_PUB_COUNT] = @pending, [NTH_CURRENT_PUB_JOB] = @nth WHERE [ID] = @id",
                           "@last", lastPublishingCount, "@pending", pendingPublishingCount, "@nth", nthCurrentPubJob, "@id", jobId) == 1;
        }

        public bool IncrementLastPubCountInDb(long jobId)
        {
            return Execute("UPDATE [SentinelJobs] SET [LAST_PUB_COUNT] = [LAST_PUB_COUNT] + 1 WHERE [ID] = @id", "@id", jobId) == 1;
        }

        public bool IncrementPendingPubCountInDb(long jobId)
        {
            return Execute("UPDATE [SentinelJobs] SET [PENDING_PUB_COUNT] = [PENDING_PUB_COUNT] + 1 WHERE [ID] = @id", "@id", jobId) == 1;
        }

        public bool IncrementNthCurrentPubJobInDb(long jobId)
        {
            return Execute("UPDATE [SentinelJobs] SET [NTH_CURRENT_PUB_JOB] = [NTH_CURRENT_PUB_JOB] + 1 WHERE [ID] = @id", "@id", jobId) == 1;
        }

        public bool UpdateSJLastScanDateTime(int jobId, DateTime lastScan)
        {
            // The int id is widened to long. The time is stored as passed, and ReadJobs tags
            // whatever is stored as DateTimeKind.Utc.
            return Execute("UPDATE [SentinelJobs] SET [LAST_SCAN_TIME] = @t WHERE [ID] = @id", "@t", lastScan, "@id", (long)jobId) == 1;
        }

        public bool UpdateSJAmountTimeLastScaning(int jobId, TimeSpan scanTime)
        {
            // Stored as ticks of 100 ns, which ReadJobs rebuilds with new TimeSpan(ticks); for
            // example, 2.5 seconds is stored as 25,000,000.
            return Execute("UPDATE [SentinelJobs] SET [LAST_SCAN_AMOUNT] = @t WHERE [ID] = @id", "@t", scanTime.Ticks, "@id", (long)jobId) == 1;
        }

        public bool UpdateSJLastScanCount(int jobId, long count)
        {
            return Execute("UPDATE [SentinelJobs] SET [LAST_SCAN_COUNT] = @c WHERE [ID] = @id", "@c", count, "@id", (long)jobId) == 1;
        }

        List<SentinelJob> ReadJobs(string where, params object[] parameters)
        {
            // The where clause is concatenated as text, while values travel as parameters. The
            // result is null when the query failed and an empty list when no job matched.
            List<object[]> rows = Query("SELECT " + JobColumns + " FROM [SentinelJobs] j " + where + " ORDER BY j.[ID]", parameters);
            if (rows == null)
                return null;
            List<SentinelJob> jobs = new List<SentinelJob>();
            foreach (object[] r in rows)
            {
                // Indexes follow JobColumns. A NULL CREATE_TIME becomes DateTime.MinValue tagged
                // Utc, a NULL LAST_SCAN_TIME stays null, and NULL counters and averages become
                // zero.
                SentinelJob job = new SentinelJob(Convert.ToInt64(r[0]), Convert.ToString(r[2]))
                {
                    JobName = Convert.ToString(r[1]),
                    JobStatus = (SentinelJobStatus)ToInt(r[3], 0),
                    JobCreateDateTime = DateTime.SpecifyKind(ToDate(r[4]) ?? DateTime.MinValue, DateTimeKind.Utc),
                    LastScanDateTime = ToDate(r[5]).HasValue ? DateTime.SpecifyKind(ToDate(r[5]).Value, DateTimeKind.Utc) : (DateTime?)null,
                    AmountTimeLastScaning = new TimeSpan(ToLong(r[6])),
                    LastScanCount = ToLong(r[7]),
                    LastPublishingCount = ToLong(r[8]),
                    PendingPublishingCount = ToLong(r[9]),
                    NthCurrentPubJob = ToLong(r[10]),
                    SuccessCount = ToLong(r[11]),
                    FailCount = ToLong(r[12]),
                    AvgConvTime = TimeSpan.FromMilliseconds(r[13] is DBNull ? 0 : Convert.ToDouble(r[13])),
                    AvgCompRatio = r[14] is DBNull ? 0 : Convert.ToDouble(r[14])
                };
                jobs.Add(job);
            }
            return jobs;
        }

        #endregion

        #region Elements

        /// <summary>
        /// The recorded state of a job's file (element null when the file is not recorded); false when the
        /// lookup failed.
        /// </summary>
        public bool GetElementBySource(long jobId, string source, ref Elements element)
        {
            // Matches the exact file name within one job. The job id is not selected, so it is
            // copied from the argument below.
            List<object[]> rows = Query("SELECT [ID], [SOURCE_FILE_NAME], [SOURCE_FILE_SIZE], [SOURCE_CREATETIME], [SOURCE_MODIFIED], [ELEMENT_STATUS] " +
                                        "FROM [SentinelElements] WHERE [SENTINELJOB_ID] = @job AND [SOURCE_FILE_NAME] = @source",
                                        "@job", jobId, "@source", source);
            if (rows == null)
                return false;
            // If several rows match, the first one returned is used. The element columns start at
            // offset 0.
            element = rows.Count == 0 ? null : ReadElement(rows[0], 0);
            if (element != null)
                element.SENTINELJOB_ID = jobId;
            // Returns true even when the file is not recorded, so a caller tells "absent" (element
            // null) from "lookup failed" (false, element left unchanged).
            return true;
        }

        /// <summary>Inserts (ID -1) or updates a file's row; its id, or -1.</summary>
        internal long SaveElement(Elements element)
        {
            // A negative ID means the row is not stored yet.
            if (element.ID < 0)
            {
                // The new id is written back into the element, so a later SaveElement on the same
                // object becomes an update.
                object id = Scalar("INSERT INTO [SentinelElements] ([SENTINELJOB_ID], [SOURCE_FILE_NAME], [SOURCE_FILE_SIZE], [SOURCE_CREATETIME], " +
                                   "[SOURCE_MODIFIED], [ELEMENT_STATUS]) VALUES (@job, @source, @size, @created, @modified, @status); SELECT SCOPE_IDENTITY()",
                                   "@job", element.SENTINELJOB_ID, "@source", element.SOURCE_FILE_NAME, "@size", element.SOURCE_FILE_SIZE,
                                   "@created", element.SOURCE_CREATETIME, "@modified", element.SOURCE_MODIFIED, "@status", element.ELEMENT_STATUS);
                element.ID = id == null || id is DBNull ? -1 : Convert.ToInt64(id);
                return element.ID;
            }
            // The job id and file name identify the row and are not changed. The result is -1 when
            // the row no longer exists or the update failed.
            return Execute("UPDATE [SentinelElements] SET [SOURCE_FILE_SIZE] = @size, [SOURCE_CREATETIME] = @created, [SOURCE_MODIFIED] = @modified, " +
                           "[ELEMENT_STATUS] = @status WHERE [ID] = @id",
                           "@size", element.SOURCE_FILE_SIZE, "@created", element.SOURCE_CREATETIME, "@modified", element.SOURCE_MODIFIED,
                           "@status", element.ELEMENT_STATUS, "@id", element.ID) == 1 ? element.ID : -1;
        }

        internal bool SetElementStatus(long elementId, ElementStatus status)
        {
            // The result is false when no element has that id.
            return Execute("UPDATE [SentinelElements] SET [ELEMENT_STATUS] = @status WHERE [ID] = @id", "@status", (int)status, "@id", elementId) == 1;
        }

        /// <summary>
        /// Requests taken out of the queue (their queue ids): cancelled, and no longer pending for their jobs.
        /// </summary>
        public bool CancelElements(IEnumerable<long> queueIds)
        {
            // An empty sequence returns true. One failed id makes the result false, but the loop
            // goes on with the rest.
            bool ok = true;
            foreach (long queueId in queueIds)
            {
                // The three statements run in order. The pending counter drops only while the
                // request is still Submitted (2), so that check must come before the third
                // statement sets Cancelled. PENDING_PUB_COUNT > 0 keeps the counter from going
                // negative.
                ok &= Execute("UPDATE [SentinelJobs] SET [PENDING_PUB_COUNT] = [PENDING_PUB_COUNT] - 1 WHERE [PENDING_PUB_COUNT] > 0 AND [ID] = " +
                              "(SELECT [SENTINELJOB_ID] FROM [SentinelResults] WHERE [QUEUE_ID] = @q AND [REQUEST_STATUS] = 2); " +
                              "UPDATE [SentinelElements] SET [ELEMENT_STATUS] = @cancelledElement WHERE [ID] = " +
                              "(SELECT [ELEMENT_ID] FROM [SentinelResults] WHERE [QUEUE_ID] = @q); " +
                              "UPDATE [SentinelResults] SET [REQUEST_STATUS] = @cancelled WHERE [QUEUE_ID] = @q",
                              "@q", queueId, "@cancelledElement", (int)ElementStatus.Cancelled, "@cancelled", (short)RequestStatus.Cancelled) >= 0;
            }
            return ok;
        }

        static Elements ReadElement(object[] r, int i)
        {
            // i is the offset of the element ID in the row: 0 from GetElementBySource and 8 from
            // ReadResults. SENTINELJOB_ID is left for the caller to set.
            return new Elements
            {
                ID = Convert.ToInt64(r[i]),
                SOURCE_FILE_NAME = Convert.ToString(r[i + 1]),
                SOURCE_FILE_SIZE = ToLong(r[i + 2]),
                SOURCE_CREATETIME = ToLong(r[i + 3]),
                SOURCE_MODIFIED = ToLong(r[i + 4]),
                ELEMENT_STATUS = ToInt(r[i + 5], 0)
            };
        }

        #endregion

        #region Results

        /// <summary>Records a request of a job's file sent to the queue (status Submitted, or Failed when not queued).</summary>
        public bool ReflectPublishJobInDb(long queueId, long jobId, long elementId, short requestStatus)
        {
            // The status comes from the caller and the submit time is local. PENDING_PUB_COUNT is
            // not touched here; IncrementPendingPubCountInDb changes it separately.
            return Execute("INSERT INTO [SentinelResults] ([QUEUE_ID], [SENTINELJOB_ID], [ELEMENT_ID], [REQUEST_STATUS], [SUBMIT_TIME]) " +
                           "VALUES (@q, @job, @element, @status, @now)",
                           "@q", queueId, "@job", jobId, "@element", elementId, "@status", requestStatus, "@now", DateTime.Now) == 1;
        }

        /// <summary>The sentinel job of a queue request, -1 when unknown.</summary>
        public int GetSentinelJobIdByResultId(long queueId)
        {
            // Scalar returns null both on error and when no row matches, and either gives -1.
            return ToInt(Scalar("SELECT [SENTINELJOB_ID] FROM [SentinelResults] WHERE [QUEUE_ID] = @q", "@q", queueId), -1);
        }

        public bool QueuePublishStart(long queueId, int sentinelId)
        {
            // Both statements are gated on status 2, so a repeated call or a call after a cancel
            // changes nothing. The decrement runs first, while EXISTS still sees 2. The result is
            // true even when nothing matched.
            return Execute("UPDATE [SentinelJobs] SET [PENDING_PUB_COUNT] = [PENDING_PUB_COUNT] - 1 WHERE [PENDING_PUB_COUNT] > 0 AND [ID] = @job AND " +
                           "EXISTS (SELECT 1 FROM [SentinelResults] WHERE [QUEUE_ID] = @q AND [REQUEST_STATUS] = 2); " +
                           "UPDATE [SentinelResults] SET [REQUEST_STATUS] = @status, [PUBLISH_START_TIME] = @now WHERE [QUEUE_ID] = @q AND [REQUEST_STATUS] = 2",
                           "@job", (long)sentinelId, "@q", queueId, "@status", (short)RequestStatus.InProgress, "@now", DateTime.Now) >= 0;
        }

        /// <summary>Stores the result of a request and counts it as a success or failure of its job.</summary>
        public bool QueuePublishComplete(long queueId, PublishingServiceResult result, int sentinelId)
        {
            DateTime now = DateTime.Now;
            // The start time is read first to work out the duration. Without a recorded start, the
            // start is taken as now and the duration as 0.
            DateTime? started = ToDate(Scalar("SELECT [PUBLISH_START_TIME] FROM [SentinelResults] WHERE [QUEUE_ID] = @q", "@q", queueId));
            bool success = result.Result;
            string xml = result.XML == null ? null : result.XML.ToString();
            // If the start was 10:00:00.000 and now is 10:00:02.500, PUBLISH_TIME_MS is 2500.
            // Status 4 or 5 is what the literal filters elsewhere match. The update is not gated
            // on the current status, and the job counted is sentinelId from the caller.
            return Execute("UPDATE [SentinelResults] SET [REQUEST_STATUS] = @status, [PUBLISH_START_TIME] = @start, [PUBLISH_END_TIME] = @now, " +
                           "[PUBLISH_TIME_MS] = @ms, [RESULT_XML] = @xml, [COMPRESSION] = @compression WHERE [QUEUE_ID] = @q; " +
                           "UPDATE [SentinelElements] SET [ELEMENT_STATUS] = @elementStatus WHERE [ID] = (SELECT [ELEMENT_ID] FROM [SentinelResults] WHERE [QUEUE_ID] = @q); " +
                           (success ? "UPDATE [SentinelJobs] SET [SUCCESS_COUNT] = [SUCCESS_COUNT] + 1 WHERE [ID] = @job"
                                    : "UPDATE [SentinelJobs] SET [FAIL_COUNT] = [FAIL_COUNT] + 1 WHERE [ID] = @job"),
                           "@status", (short)(success ? RequestStatus.Succeeded : RequestStatus.Failed), "@start", started ?? now, "@now", now,
                           "@ms", (long)(now - (started ?? now)).TotalMilliseconds, "@xml", xml, "@compression", result.Compression,
                           "@q", queueId, "@elementStatus", (int)(success ? ElementStatus.Published : ElementStatus.Failed), "@job", (long)sentinelId) >= 0;
        }

        public long GetSuccesfullPublishedCount(long jobId)
        {
            // Passing -1 counts across every job through the @job = -1 test.
            return ToLong(Scalar("SELECT COUNT(*) FROM [SentinelResults] WHERE [REQUEST_STATUS] = 4 AND (@job = -1 OR [SENTINELJOB_ID] = @job)", "@job", jobId));
        }

        public long GetFailedPublishedCount(long jobId)
        {
            return ToLong(Scalar("SELECT COUNT(*) FROM [SentinelResults] WHERE [REQUEST_STATUS] = 5 AND (@job = -1 OR [SENTINELJOB_ID] = @job)", "@job", jobId));
        }

        /// <summary>Finished requests (succeeded or failed), newest first; jobId -1 = every job.</summary>
        public List<PublishedResult> GetPublishedResults(int start, int count, long jobId)
        {
            // The literals 4 and 5 are Succeeded and Failed.
            return ReadResults("r.[REQUEST_STATUS] IN (4, 5)", start, count, jobId);
        }

        public List<PublishedResult> GetSuccesfullPublishedResults(int start, int count, long jobId)
        {
            return ReadResults("r.[REQUEST_STATUS] = 4", start, count, jobId);
        }

        public List<PublishedResult> GetFailedPublishedResults(int start, int count, long jobId)
        {
            return ReadResults("r.[REQUEST_STATUS] = 5", start, count, jobId);
        }

        /// <summary>Removes the finished results of a job (-1 = every job).</summary>
        public bool ClearResults(long jobId)
        {
            // Only finished rows are removed; Submitted, InProgress and Cancelled rows remain.
            return Execute("DELETE FROM [SentinelResults] WHERE [REQUEST_STATUS] IN (4, 5) AND (@job = -1 OR [SENTINELJOB_ID] = @job)", "@job", jobId) >= 0;
        }

        List<PublishedResult> ReadResults(string filter, int start, int count, long jobId)
        {
            // OFFSET/FETCH requires the ORDER BY. Rows are newest first by result id; for example,
            // start 20 and count 10 return the 21st to 30th newest rows.
            List<object[]> rows = Query("SELECT " + ResultColumns + " FROM [SentinelResults] r LEFT JOIN [SentinelElements] e ON e.[ID] = r.[ELEMENT_ID] " +
                                        "WHERE " + filter + " AND (@job = -1 OR r.[SENTINELJOB_ID] = @job) ORDER BY r.[ID] DESC OFFSET @start ROWS FETCH NEXT @count ROWS ONLY",
                                        "@job", jobId, "@count", count, "@start", start);
            // A failed query gives an empty list here, unlike ReadJobs, which returns null;
            // LastError is still set.
            if (rows == null)
                return new List<PublishedResult>();
            // When no element row matches, Elements is an empty object with ID 0, not null.
            return rows.Select(r => new PublishedResult
            {
                PUBLISHEDRESULT_ID = Convert.ToInt64(r[0]),
                QUEUE_ID = ToLong(r[1]),
                SENTINELJOB_ID = ToLong(r[2]),
                REQUEST_STATUS = (short)ToInt(r[3], 0),
                SUBMIT_TIME = ToDate(r[4]),
                PUBLISH_START_TIME = ToDate(r[5]),
                PUBLISH_END_TIME = ToDate(r[6]),
                RESULT_XML = r[7] is DBNull ? null : Convert.ToString(r[7]),
                Elements = r[8] is DBNull ? new Elements() : ReadElement(r, 8)
            }).ToList();
        }

        #endregion

        #region Checked paths

        /// <summary>Records a path for the service to check (command 129); its id, or -1.</summary>
        public int AddChekedPath(string path)
        {
            // STATUS 0 is CPS_NOT_PROCESSED, and PATH_EXISTS stays 0 until CheckAllPaths runs. A
            // failed insert gives -1.
            object id = Scalar("INSERT INTO [SentinelCheckedPaths] ([PATH], [STATUS], [PATH_EXISTS], [CREATE_TIME]) VALUES (@path, 0, 0, @now); SELECT SCOPE_IDENTITY()",
                               "@path", path, "@now", DateTime.Now);
            return ToInt(id, -1);
        }

        public bool GetCheckedPathStatus(int id, ref ChekedPathStatus status, ref bool exists)
        {
            // The result is false when the query failed or the id is unknown, and the ref
            // arguments are then left unchanged. exists is meaningful only once the status is
            // CPS_PROCESSED.
            List<object[]> rows = Query("SELECT [STATUS], [PATH_EXISTS] FROM [SentinelCheckedPaths] WHERE [ID] = @id", "@id", id);
            if (rows == null || rows.Count == 0)
                return false;
            status = (ChekedPathStatus)ToInt(rows[0][0], 0);
            exists = Convert.ToBoolean(rows[0][1]);
            return true;
        }

        /// <summary>Checks, as the service sees them, the paths recorded and not yet processed.</summary>
        public bool CheckAllPaths()
        {
            List<object[]> rows = Query("SELECT [ID], [PATH] FROM [SentinelCheckedPaths] WHERE [STATUS] = 0");
            if (rows == null)
                return false;
            bool ok = true;
            foreach (object[] r in rows)
            {
                string path = Convert.ToString(r[1]);
                // Existence is tested from the machine and account this process runs under, and
                // either a directory or a file counts. An empty path is false without touching the
                // file system.
                bool exists = !string.IsNullOrEmpty(path) && (Directory.Exists(path) || File.Exists(path));
                // Each row is updated on its own, so one failure makes the result false without
                // stopping the rest.
                ok &= Execute("UPDATE [SentinelCheckedPaths] SET [STATUS] = @status, [PATH_EXISTS] = @exists WHERE [ID] = @id",
                              "@status", (int)ChekedPathStatus.CPS_PROCESSED, "@exists", exists, "@id", Convert.ToInt32(r[0])) == 1;
            }
            return ok;
        }

        #endregion

        #region Database helpers

        /// <summary>Rows affected (of the last statement), -1 on error.</summary>
        protected int Execute(string sql, params object[] parameters)
        {
            try
            {
                // Each call opens and disposes its own connection, so no connection state is
                // shared between calls. Failures in Open or in building the command are caught as
                // well.
                using (SqlConnection connection = new SqlConnection(m_connectionString))
                {
                    connection.Open();
                    using (SqlCommand command = QueueDBAccess.Command(connection, sql, parameters))
                        return command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return -1;
            }
        }

        /// <summary>The first value of the first row, null on error.</summary>
        protected object Scalar(string sql, params object[] parameters)
        {
            try
            {
                // The result is null both on error and when the query returns no rows, and DBNull
                // when the first value is NULL; callers test for both.
                using (SqlConnection connection = new SqlConnection(m_connectionString))
                {
                    connection.Open();
                    using (SqlCommand command = QueueDBAccess.Command(connection, sql, parameters))
                        return command.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return null;
            }
        }

        /// <summary>All rows, null on error.</summary>
        protected List<object[]> Query(string sql, params object[] parameters)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(m_connectionString))
                {
                    connection.Open();
                    using (SqlCommand command = QueueDBAccess.Command(connection, sql, parameters))
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // The whole first result set is buffered before the connection closes.
                        // GetValues fills each array by column position, with DBNull.Value for
                        // NULL columns.
                        List<object[]> rows = new List<object[]>();
                        while (reader.Read())
                        {
                            object[] row = new object[reader.FieldCount];
                            reader.GetValues(row);
                            rows.Add(row);
                        }
                        return rows;
                    }
                }
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// null covers a failed Scalar. Convert.ToInt32 accepts the boxed decimal or long values
        /// returned, and throws OverflowException when a value is outside the int range.
        /// </summary>
        static int ToInt(object value, int defaultValue)
        {
            return value == null || value is DBNull ? defaultValue : Convert.ToInt32(value);
        }

        static long ToLong(object value)
        {
            return value == null || value is DBNull ? 0 : Convert.ToInt64(value);
        }

        /// <summary>
        /// SQL datetime values come back with DateTimeKind.Unspecified; ReadJobs re-tags them as
        /// Utc where it needs to.
        /// </summary>
        static DateTime? ToDate(object value)
        {
            return value == null || value is DBNull ? (DateTime?)null : Convert.ToDateTime(value);
        }

        #endregion
    }
}
