/*
 * Holds the publishing queue in SQL Server: jobs are inserted as waiting, claimed one at a time
 * and marked in progress, then marked complete and handed back once to the application that queued
 * them. Each method builds parameterized SQL with Command, runs it on a fresh connection through
 * Execute, Scalar or Rows, and wraps the work in Try, so a failure becomes false, -1 or null with
 * the message kept in m_lastError. Claiming and hand-over use conditional updates, so concurrent
 * consumers never get the same row. Per-machine sessions, name/value settings and statistics
 * recomputed from the queue are kept alongside.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using pellenix.publisher.system;

namespace pellenix.publisher.service.system
{
    /// <summary>
    /// Data access to the publishing queue database (tables PubQueue, PubSession, PubSettings,
    /// PubStatistics, PubKillRequest). Job status: 0 waiting, 1 in progress, 2 complete. Times are
    /// stored in UTC. Every call opens its own connection; failures are kept in m_lastError.
    /// </summary>
    public class QueueDBAccess
    {
        /// <summary>
        /// The SQL text below writes these statuses as the literals 0, 1 and 2, so these constants
        /// and those literals must stay in step.
        /// </summary>
        public const short StatusWaiting = 0;
        public const short StatusInProgress = 1;
        public const short StatusComplete = 2;

        /// <summary>
        /// Read by every call to open its own SqlConnection; no connection is held between calls.
        /// </summary>
        protected string m_connectionString;
        /// <summary>
        /// Holds only the message of the most recent failure and is never cleared on success, so it
        /// is meaningful only right after a method reports failure.
        /// </summary>
        protected string m_lastError = string.Empty;
        /// <summary>
        /// Key of this process's row in PubSession; two services on the same machine name share one
        /// row.
        /// </summary>
        protected string m_sessionId = Environment.MachineName;

        public QueueDBAccess(string connectionString)
        {
            m_connectionString = connectionString;
            // DBAccessHelper is set through a static member, so each new instance overwrites the
            // connection string any earlier instance gave it.
            DBAccessHelper.ConnectionString = connectionString;
        }

        public string LastError
        {
            get { return m_lastError; }
        }

        #region Nested types
        public class JobDescriptionData
        {
            /// <summary>
            /// -1 is the same marker that Filter reads as "any external ID".
            /// </summary>
            public long m_externalId = -1;
            public string m_applicationId;
            public int m_priority;
            public XDocument m_jobDescriptionXml;
            /// <summary>
            /// Stays DateTime.MaxValue when the job has no publish start time, as for every waiting
            /// job.
            /// </summary>
            public DateTime m_pubTime = DateTime.MaxValue;
        }

        public class JobResultData
        {
            public long m_externalId = -1;
            public XDocument m_jobResultXml;
        }

        public class PublishedItemFromTable
        {
            public long m_jobId;
            public string m_applicationId;
            public long m_externalId;
            public bool m_result;
            public XDocument m_jobDescriptionXml;
            public XDocument m_jobResultXml;
            public DateTime m_submitTime;
            /// <summary>
            /// Null while the job has not been started or completed; times come back marked as UTC.
            /// </summary>
            public DateTime? m_publishStartTime;
            public DateTime? m_publishCompleteTime;
        }

        public class WaitingKillItem
        {
            public long m_jobId;
            public long m_externalId;
            /// <summary>
            /// Read as a long from OPERATION_CODE; this class only reads it and gives it no
            /// meaning.
            /// </summary>
            public long m_operationCode;
            public DateTime m_requestTime;
        }
        #endregion

        #region SQL helpers
        protected internal static SqlCommand Command(SqlConnection connection, string sql, params object[] nameValues)
        {
            SqlCommand command = new SqlCommand(sql, connection);
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
                command.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
            return command;
        }

        protected int Execute(string sql, params object[] nameValues)
        {
            // A new connection per call means each statement runs on its own, with no transaction
            // spanning several calls.
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                using (SqlCommand command = Command(connection, sql, nameValues))
                    return command.ExecuteNonQuery();
            }
        }

        protected object Scalar(string sql, params object[] nameValues)
        {
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                using (SqlCommand command = Command(connection, sql, nameValues))
                {
                    object value = command.ExecuteScalar();
                    // ExecuteScalar gives null when no row comes back and DBNull for a NULL
                    // column; both become null, so callers need only one check.
                    return value == DBNull.Value ? null : value;
                }
            }
        }

        protected List<object[]> Rows(string sql, params object[] nameValues)
        {
            List<object[]> rows = new List<object[]>();
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                using (SqlCommand command = Command(connection, sql, nameValues))
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        for (int i = 0; i < row.Length; i++)
                            if (row[i] == DBNull.Value) row[i] = null;
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        /// <summary>Runs the action; an exception is kept in m_lastError and gives false.</summary>
        protected bool Try(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception exception)
            {
                // Only the message is kept; the exception type and stack trace are lost.
                m_lastError = exception.Message;
                return false;
            }
        }

        // "all" (or no name) and -1 select every application and external ID
        protected static string Filter(string appId, long externalId, List<object> parameters)
        {
            // Appends name/value pairs to the caller's list, which may already hold pairs, as in
            // GetJobsInDBQueue. Example: Filter("all", 5, p) returns " AND [EXTERNAL_ID] =
            // @externalId" and adds "@externalId", 5 to p, leaving the application unfiltered.
            string where = string.Empty;
            if (!string.IsNullOrEmpty(appId) && appId != "all")
            {
                where += " AND [APPLICATION_ID] = @appId";
                parameters.Add("@appId");
                parameters.Add(appId);
            }
            if (externalId != -1)
            {
                where += " AND [EXTERNAL_ID] = @externalId";
                parameters.Add("@externalId");
                parameters.Add(externalId);
            }
            return where;
        }

        protected static DateTime? Utc(object value)
        {
            // SpecifyKind only labels the value as UTC without shifting it, which holds because
            // every write in this class stores DateTime.UtcNow.
            return value == null ? (DateTime?)null : DateTime.SpecifyKind(Convert.ToDateTime(value), DateTimeKind.Utc);
        }

        protected static XDocument Xml(object value)
        {
            // A stored string that is not well-formed XML throws here; callers run this inside
            // Try, so the whole read fails.
            return value == null ? null : XDocument.Parse((string)value);
        }
        #endregion

        #region Session and heartbeat
        /// <summary>Starts a new session of this machine, replacing an older one.</summary>
        protected bool InitializeSessionInDB()
        {
            // Deleting first keeps exactly one row per machine name, and a restart resets both
            // START_TIME and HEARTBEAT to the same instant.
            return Try(() =>
            {
                DateTime now = DateTime.UtcNow;
                Execute("DELETE FROM [PubSession] WHERE [SESSION_ID] = @id", "@id", m_sessionId);
                Execute("INSERT INTO [PubSession] ([SESSION_ID], [START_TIME], [HEARTBEAT]) VALUES (@id, @now, @now)", "@id", m_sessionId, "@now", now);
            });
        }

        protected bool SetCurrentSessionHeartbeatOnDB()
        {
            int updated = 0;
            // Gives false when no row matched, so InitializeSessionInDB has to have run first for
            // this machine.
            return Try(() => updated = Execute("UPDATE [PubSession] SET [HEARTBEAT] = @now WHERE [SESSION_ID] = @id", "@now", DateTime.UtcNow, "@id", m_sessionId)) && updated > 0;
        }

        /// <summary>Latest heartbeat of any session (UTC).</summary>
        protected bool GetSessionHeartbeat(out DateTime? heartbeat)
        {
            DateTime? value = null;
            // MAX spans every session, so any machine's heartbeat counts; an empty table gives
            // null and so false.
            bool ok = Try(() => value = Utc(Scalar("SELECT MAX([HEARTBEAT]) FROM [PubSession]")));
            heartbeat = value;
            return ok && value.HasValue;
        }

        /// <summary>Start time (local) of the session with the latest heartbeat.</summary>
        protected bool GetStartServiceTime(out DateTime? time)
        {
            DateTime? value = null;
            // Picks the session with the newest heartbeat, which need not be this machine's, and
            // converts its start time to local time.
            bool ok = Try(() => value = Utc(Scalar("SELECT [START_TIME] FROM [PubSession] ORDER BY [HEARTBEAT] DESC OFFSET 0 ROWS FETCH NEXT 1 ROWS ONLY")));
            time = value.HasValue ? value.Value.ToLocalTime() : (DateTime?)null;
            return ok && value.HasValue;
        }

        /// <summary>How long the current session has been running.</summary>
        protected bool GetDurationTime(out TimeSpan? duration)
        {
            DateTime? start;
            duration = null;
            if (!GetStartServiceTime(out start))
                return false;
            // Both sides are local time, since GetStartServiceTime has already converted the
            // start.
            duration = DateTime.Now - start.Value;
            return true;
        }

        protected bool GetSessionHeartbeatInterval(out short interval)
        {
            int value;
            bool ok = GetIntSetting("HEARTBEAT_INTERVAL", out value);
            // On failure the interval is set to -1; a stored value outside the short range is cast
            // without a range check.
            interval = ok ? (short)value : (short)-1;
            return ok;
        }

        protected bool SetSessionHeartbeatInterval(short interval)
        {
            return SetSetting("HEARTBEAT_INTERVAL", interval.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Unlike the out-based getters, interval is left as the caller passed it when the setting
        /// is missing or not an integer.
        /// </summary>
        protected bool GetLiveCycleInterval(ref short interval)
        {
            int value;
            if (!GetIntSetting("LIVECYCLE_INTERVAL", out value))
                return false;
            interval = (short)value;
            return true;
        }

        protected bool SetLiveCycleInterval(short interval)
        {
            return SetSetting("LIVECYCLE_INTERVAL", interval.ToString(CultureInfo.InvariantCulture));
        }
        #endregion

        #region Settings
        protected bool GetSetting(string name, out string value)
        {
            string read = null;
            bool ok = Try(() => read = (string)Scalar("SELECT [SETTING_VALUE] FROM [PubSettings] WHERE [SETTING_NAME] = @name", "@name", name));
            // A missing row and a failed query both give an empty string, and only a row that is
            // present gives true.
            value = read ?? string.Empty;
            return ok && read != null;
        }

        protected bool SetSetting(string name, string value)
        {
            return Try(() =>
            {
                // Update-then-insert: the insert runs only when no row had that name; the two
                // statements are separate, not one atomic step.
                if (Execute("UPDATE [PubSettings] SET [SETTING_VALUE] = @value WHERE [SETTING_NAME] = @name", "@value", value, "@name", name) == 0)
                    Execute("INSERT INTO [PubSettings] ([SETTING_NAME], [SETTING_VALUE]) VALUES (@name, @value)", "@name", name, "@value", value);
            });
        }

        protected bool GetIntSetting(string name, out int value)
        {
            string text;
            value = 0;
            // Parsed with the invariant culture; a missing or non-integer value gives false and
            // leaves value at 0.
            return GetSetting(name, out text) && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        protected bool GetMaxConcurentProcess(out int count)
        {
            return GetIntSetting("MAX_CONCURRENT_PROCESS", out count);
        }

        protected bool SetMaxConcurentProcess(int count)
        {
            return SetSetting("MAX_CONCURRENT_PROCESS", count.ToString(CultureInfo.InvariantCulture));
        }

        protected bool GetImporterAutoDeploy(out bool autoDeploy)
        {
            int value;
            bool ok = GetIntSetting("IMPORTER_AUTODEPLOY", out value);
            // Any non-zero integer means true; a setting that can't be read gives false for both
            // the result and the flag.
            autoDeploy = ok && value != 0;
            return ok;
        }

        protected bool SetImporterAutoDeploy(bool autoDeploy)
        {
            return SetSetting("IMPORTER_AUTODEPLOY", autoDeploy ? "1" : "0");
        }

        protected bool GetPubCoreFilePathFromConfig(out string path)
        {
            return GetSetting("PUBCORE_PATH", out path);
        }

        protected bool SetPubCoreFilePathFromConfig(string path)
        {
            return SetSetting("PUBCORE_PATH", path);
        }

        protected bool GetPubCoreImporters(out string importers)
        {
            return GetSetting("PUBCORE_IMPORTERS", out importers);
        }

        protected bool SetPubCoreImporters(string importers)
        {
            return SetSetting("PUBCORE_IMPORTERS", importers);
        }

        protected bool GetPubCorePlugins(out string plugins)
        {
            return GetSetting("PUBCORE_PLUGINS", out plugins);
        }

        protected bool SetPubCorePlugins(string plugins)
        {
            return SetSetting("PUBCORE_PLUGINS", plugins);
        }

        /// <summary>
        /// Like GetLiveCycleInterval, days keeps the caller's value when the setting can't be read.
        /// </summary>
        protected bool GetCleanupCompleteTime(ref int days)
        {
            int value;
            if (!GetIntSetting("CLEANUP_DAYS", out value))
                return false;
            days = value;
            return true;
        }

        protected bool SetCleanupCompleteTime(int days)
        {
            return SetSetting("CLEANUP_DAYS", days.ToString(CultureInfo.InvariantCulture));
        }
        #endregion

        #region Queue
        /// <summary>Queues a job; gives its ID, or -1 when the insert failed.</summary>
        protected long AddJobToDBQueue(XDocument jobXml, string applicationId, long externalId, DateTime? timeStamp = null, int priority = 1)
        {
            // Stays -1 when the insert throws; a null jobXml also throws inside the Try and gives
            // -1.
            long jobId = -1;
            // The batch runs the insert and then SELECT SCOPE_IDENTITY() on the same command, so
            // the identity of this row comes back as the scalar and is converted to long. The job
            // starts with status 0 and NOTIFIED 0, and a null timeStamp is stored as NULL.
            Try(() => jobId = Convert.ToInt64(Scalar(
                "INSERT INTO [PubQueue] ([APPLICATION_ID], [EXTERNAL_ID], [JOB_XML], [PRIORITY], [STATUS], [SUBMIT_TIME], [JOB_TIMESTAMP], [NOTIFIED]) " +
                "VALUES (@appId, @externalId, @xml, @priority, 0, @now, @timeStamp, 0); SELECT SCOPE_IDENTITY()",
                "@appId", applicationId, "@externalId", externalId, "@xml", jobXml.ToString(), "@priority", priority,
                "@now", DateTime.UtcNow, "@timeStamp", timeStamp)));
            return jobId;
        }

        /// <summary>Number of waiting jobs; -1 on failure.</summary>
        protected long CountJobsInDBQueue(string appId, long externalId)
        {
            long count;
            List<object> parameters = new List<object>();
            string where = Filter(appId, externalId, parameters);
            // CountJobs leaves count at -1 on failure, which this method returns as its failure
            // marker.
            CountJobs(" WHERE [STATUS] = 0" + where, out count, parameters.ToArray());
            return count;
        }

        protected XDocument GetJobInfoFromDBQueue(long jobId, out long externalId)
        {
            // With no matching row or on failure, the result is null and externalId is -1.
            XDocument xml = null;
            long external = -1;
            Try(() =>
            {
                foreach (object[] row in Rows("SELECT [JOB_XML], [EXTERNAL_ID] FROM [PubQueue] WHERE [JOB_ID] = @id", "@id", jobId))
                {
                    xml = Xml(row[0]);
                    external = Convert.ToInt64(row[1]);
                }
            });
            externalId = external;
            return xml;
        }

        protected bool DeleteJobInfoFromDBQueue(long jobId)
        {
            int deleted = 0;
            // Deletes whatever the job's status; false when no row had the ID or the query failed.
            return Try(() => deleted = Execute("DELETE FROM [PubQueue] WHERE [JOB_ID] = @id", "@id", jobId)) && deleted > 0;
        }

        protected Dictionary<long, JobDescriptionData> GetWaitingRequestsInDBQueue(string appId, long externalId, long start, long count)
        {
            return GetJobsInDBQueue(StatusWaiting, appId, externalId, start, count);
        }

        protected Dictionary<long, JobDescriptionData> GetPublishingRequestsInDBQueue(string appId, long externalId, long start, long count)
        {
            return GetJobsInDBQueue(StatusInProgress, appId, externalId, start, count);
        }

        // jobs of one status in the order they are taken; count 0 means all
        protected Dictionary<long, JobDescriptionData> GetJobsInDBQueue(short status, string appId, long externalId, long start, long count)
        {
            Dictionary<long, JobDescriptionData> jobs = new Dictionary<long, JobDescriptionData>();
            // A count of 0 or less becomes long.MaxValue, so FETCH NEXT takes every remaining row.
            // Example: start 10, count 5 gives the 11th to 15th jobs in claim order.
            List<object> parameters = new List<object> { "@status", status, "@start", start, "@count", count > 0 ? count : long.MaxValue };
            string sql = "SELECT [JOB_ID], [EXTERNAL_ID], [APPLICATION_ID], [PRIORITY], [JOB_XML], [PUBLISH_START_TIME] FROM [PubQueue] WHERE [STATUS] = @status"
                + Filter(appId, externalId, parameters)
                + " ORDER BY [PRIORITY] DESC, [JOB_ID] OFFSET @start ROWS FETCH NEXT @count ROWS ONLY";
            // A failure part way through leaves the jobs read so far in the dictionary, and the
            // caller can tell only from LastError.
            Try(() =>
            {
                foreach (object[] row in Rows(sql, parameters.ToArray()))
                {
                    DateTime? pubTime = Utc(row[5]);
                    jobs.Add(Convert.ToInt64(row[0]), new JobDescriptionData
                    {
                        m_externalId = Convert.ToInt64(row[1]),
                        m_applicationId = (string)row[2],
                        m_priority = Convert.ToInt32(row[3]),
                        m_jobDescriptionXml = Xml(row[4]),
                        m_pubTime = pubTime.HasValue ? pubTime.Value : DateTime.MaxValue,
                    });
                }
            });
            return jobs;
        }

        /// <summary>Removes the waiting jobs of the filter; gives the IDs removed.</summary>
        protected bool ClearQueue(out IEnumerable<long> deletedIdList, string appId, long externalId)
        {
            // The out list is set before the query, so on failure it holds the IDs deleted up to
            // that point.
            List<long> deleted = new List<long>();
            deletedIdList = deleted;
            List<object> parameters = new List<object>();
            string where = Filter(appId, externalId, parameters);
            return Try(() =>
            {
                foreach (object[] row in Rows("SELECT [JOB_ID] FROM [PubQueue] WHERE [STATUS] = 0" + where, parameters.ToArray()))
                {
                    long jobId = Convert.ToInt64(row[0]);
                    // The STATUS = 0 check means a job claimed between the select and this delete
                    // is left in place and not reported as deleted.
                    if (Execute("DELETE FROM [PubQueue] WHERE [JOB_ID] = @id AND [STATUS] = 0", "@id", jobId) > 0)
                        deleted.Add(jobId);
                }
            });
        }

        /// <summary>
        /// Takes the waiting job of the highest priority (oldest first) and marks it in progress;
        /// gives its ID, 0 when none waits, -1 on failure.
        /// </summary>
        protected long GetJobFromDBQueue(ref XDocument jobXml, ref string applicationId, ref long externalId)
        {
            // 0 means no waiting job, jobId > 0 means one was claimed, and -1 is set after Try
            // fails.
            long jobId = 0;
            XDocument xml = null;
            string app = null;
            long external = -1;
            bool ok = Try(() =>
            {
                while (true)
                {
                    // Reads only the head of the queue; the claim is made by the conditional
                    // update below, not by this read.
                    List<object[]> rows = Rows("SELECT [JOB_ID], [JOB_XML], [APPLICATION_ID], [EXTERNAL_ID] FROM [PubQueue] WHERE [STATUS] = 0 " +
                        "ORDER BY [PRIORITY] DESC, [JOB_ID] OFFSET 0 ROWS FETCH NEXT 1 ROWS ONLY");
                    if (rows.Count == 0)
                        return;
                    long id = Convert.ToInt64(rows[0][0]);
                    // another consumer may have taken it in between: then look again
                    if (Execute("UPDATE [PubQueue] SET [STATUS] = 1, [PUBLISH_START_TIME] = @now WHERE [JOB_ID] = @id AND [STATUS] = 0",
                        "@now", DateTime.UtcNow, "@id", id) == 1)
                    {
                        jobId = id;
                        xml = Xml(rows[0][1]);
                        app = (string)rows[0][2];
                        external = Convert.ToInt64(rows[0][3]);
                        return;
                    }
                }
            });
            if (!ok)
                return -1;
            // The ref arguments change only when a job was claimed; with none waiting or on
            // failure they keep the caller's values.
            if (jobId > 0)
            {
                jobXml = xml;
                applicationId = app;
                externalId = external;
            }
            return jobId;
        }

        /// <summary>Stores the result of a job and marks it complete (not yet handed to its supplier).</summary>
        protected bool MarkJobAsCompleteInDB(long jobId, XDocument resultXml, bool result)
        {
            // Parsed before Try, so an exception from PublishingResult is not caught by this
            // method.
            PublishingResult parsed = new PublishingResult(resultXml);
            int updated = 0;
            bool ok = Try(() =>
            {
                DateTime now = DateTime.UtcNow;
                DateTime? start = Utc(Scalar("SELECT [PUBLISH_START_TIME] FROM [PubQueue] WHERE [JOB_ID] = @id", "@id", jobId));
                // Seconds since the claim set PUBLISH_START_TIME; e.g. a start at 10:00:00 and
                // completion at 10:02:30 store 150. A job never started stores 0.
                double duration = start.HasValue ? (now - start.Value).TotalSeconds : 0;
                // Setting NOTIFIED back to 0 is what lets GetCompletedJobListFromDB hand this
                // result over. SourceSize and DestinationSize are stored multiplied by 1024, and a
                // null Compression is stored as 0.
                updated = Execute("UPDATE [PubQueue] SET [STATUS] = 2, [RESULT] = @result, [RESULT_XML] = @xml, [PUBLISH_COMPLETE_TIME] = @now, " +
                    "[DURATION] = @duration, [SOURCE_SIZE] = @sourceSize, [DEST_SIZE] = @destSize, [COMPRESSION] = @compression, [NOTIFIED] = 0 WHERE [JOB_ID] = @id",
                    "@result", result, "@xml", resultXml.ToString(), "@now", now, "@duration", duration,
                    "@sourceSize", parsed.SourceSize * 1024, "@destSize", parsed.DestinationSize * 1024, "@compression", parsed.Compression ?? 0, "@id", jobId);
                // Once the job is complete, any kill request for it is dropped so
                // GetWaitingKillItems no longer lists it.
                Execute("DELETE FROM [PubKillRequest] WHERE [JOB_ID] = @id", "@id", jobId);
            });
            // False when no row had the ID, even though the kill-request delete still ran.
            return ok && updated > 0;
        }

        /// <summary>IDs of the application's jobs in progress.</summary>
        protected List<long> GetInProgressJobListFromDB(string appId)
        {
            List<long> jobs = new List<long>();
            List<object> parameters = new List<object>();
            string where = Filter(appId, -1, parameters);
            // Passing -1 keeps the external ID unfiltered; the result is null on failure and an
            // empty list when nothing is in progress.
            if (!Try(() => jobs.AddRange(Rows("SELECT [JOB_ID] FROM [PubQueue] WHERE [STATUS] = 1" + where, parameters.ToArray()).Select(r => Convert.ToInt64(r[0])))))
                return null;
            return jobs;
        }

        /// <summary>
        /// The application's completed jobs not handed over before; each is handed over once.
        /// </summary>
        protected Dictionary<long, JobResultData> GetCompletedJobListFromDB(string appId)
        {
            Dictionary<long, JobResultData> jobs = new Dictionary<long, JobResultData>();
            List<object> parameters = new List<object>();
            string where = Filter(appId, -1, parameters);
            if (!Try(() =>
            {
                foreach (object[] row in Rows("SELECT [JOB_ID], [EXTERNAL_ID], [RESULT_XML] FROM [PubQueue] WHERE [STATUS] = 2 AND [NOTIFIED] = 0" + where, parameters.ToArray()))
                {
                    long jobId = Convert.ToInt64(row[0]);
                    // Only the caller whose update flips NOTIFIED from 0 to 1 adds the job, so two
                    // callers reading the same rows never both return it.
                    if (Execute("UPDATE [PubQueue] SET [NOTIFIED] = 1 WHERE [JOB_ID] = @id AND [NOTIFIED] = 0", "@id", jobId) == 1)
                        jobs.Add(jobId, new JobResultData { m_externalId = Convert.ToInt64(row[1]), m_jobResultXml = Xml(row[2]) });
                }
            }))
                return null;
            return jobs;
        }

        /// <summary>Completed jobs, newest first; number 0 means all.</summary>
        protected bool GetPublishedItems(long start, int number, string appId, long externalId, out List<PublishedItemFromTable> items)
        {
            List<PublishedItemFromTable> list = new List<PublishedItemFromTable>();
            items = list;
            // number 0 or less fetches all rows from start onward, as in GetJobsInDBQueue.
            List<object> parameters = new List<object> { "@start", start, "@count", number > 0 ? (long)number : long.MaxValue };
            string sql = "SELECT [JOB_ID], [APPLICATION_ID], [EXTERNAL_ID], [RESULT], [JOB_XML], [RESULT_XML], [SUBMIT_TIME], [PUBLISH_START_TIME], [PUBLISH_COMPLETE_TIME] " +
                "FROM [PubQueue] WHERE [STATUS] = 2" + Filter(appId, externalId, parameters) +
                " ORDER BY [PUBLISH_COMPLETE_TIME] DESC, [JOB_ID] DESC OFFSET @start ROWS FETCH NEXT @count ROWS ONLY";
            return Try(() =>
            {
                foreach (object[] row in Rows(sql, parameters.ToArray()))
                {
                    list.Add(new PublishedItemFromTable
                    {
                        m_jobId = Convert.ToInt64(row[0]),
                        m_applicationId = (string)row[1],
                        m_externalId = Convert.ToInt64(row[2]),
                        m_result = row[3] != null && Convert.ToBoolean(row[3]),
                        m_jobDescriptionXml = Xml(row[4]),
                        m_jobResultXml = Xml(row[5]),
                        m_submitTime = Utc(row[6]).Value,
                        m_publishStartTime = Utc(row[7]),
                        m_publishCompleteTime = Utc(row[8]),
                    });
                }
            });
        }

        /// <summary>Kill requests (KillJob) for jobs that were in progress.</summary>
        public bool GetWaitingKillItems(out List<WaitingKillItem> items)
        {
            List<WaitingKillItem> list = new List<WaitingKillItem>();
            items = list;
            return Try(() =>
            {
                // Read in request order across all jobs, with no application filter.
                foreach (object[] row in Rows("SELECT [JOB_ID], [EXTERNAL_ID], [OPERATION_CODE], [REQUEST_TIME] FROM [PubKillRequest] ORDER BY [REQUEST_TIME]"))
                {
                    list.Add(new WaitingKillItem
                    {
                        m_jobId = Convert.ToInt64(row[0]),
                        m_externalId = Convert.ToInt64(row[1]),
                        m_operationCode = Convert.ToInt64(row[2]),
                        m_requestTime = Utc(row[3]).Value,
                    });
                }
            });
        }

        /// <summary>Deletes completed jobs finished before the threshold (UTC).</summary>
        protected bool DeleteOldRecords(DateTime threshold)
        {
            // Gives true even when no row was old enough; threshold is compared with UTC values,
            // so it should be UTC as well.
            return Try(() => Execute("DELETE FROM [PubQueue] WHERE [STATUS] = 2 AND [PUBLISH_COMPLETE_TIME] < @threshold", "@threshold", threshold));
        }
        #endregion

        #region Statistics
        /// <summary>
        /// Reads the publishing-core counters of a result: reportedLines, reportedGeometries,
        /// minSpeed and oldCad (with a metric attribute) elements. Gives -2 when the XML can't be
        /// read, -1 when it holds none of them, else 0.
        /// </summary>
        protected int ParseResultData(string resultXml, out long numReportedLines, out long numReportedGeoms, out float minReportedSpeed, out bool oldCadOption, out int oldCadMetric)
        {
            // -1 and false mark counters that the XML does not hold; they keep these values only
            // if no matching element is found.
            numReportedLines = -1;
            numReportedGeoms = -1;
            minReportedSpeed = -1;
            oldCadOption = false;
            oldCadMetric = -1;
            XDocument xml;
            try
            {
                xml = XDocument.Parse(resultXml);
            }
            catch (Exception exception)
            {
                m_lastError = exception.Message;
                return -2;
            }
            bool found = false;
            // Elements are matched by local name at any depth and in any namespace; a later
            // element of the same name overwrites an earlier one.
            foreach (XElement element in xml.Descendants())
            {
                switch (element.Name.LocalName)
                {
                    case "reportedLines":
                        // long.TryParse uses the current culture and sets the out value to 0 when
                        // parsing fails, so a present but unreadable element gives 0 rather than
                        // -1 and does not count as found.
                        found |= long.TryParse(element.Value, out numReportedLines);
                        break;
                    case "reportedGeometries":
                        found |= long.TryParse(element.Value, out numReportedGeoms);
                        break;
                    case "minSpeed":
                        found |= float.TryParse(element.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out minReportedSpeed);
                        break;
                    // The element alone counts as found and sets the option; its metric attribute
                    // is read separately and stays -1 when absent.
                    case "oldCad":
                        oldCadOption = true;
                        found = true;
                        if (element.Attribute("metric") != null)
                            int.TryParse(element.Attribute("metric").Value, out oldCadMetric);
                        break;
                }
            }
            return found ? 0 : -1;
        }

        /// <summary>
        /// Recalculates the averages of PubStatistics from the successful jobs and adds the
        /// reported counters of the last job.
        /// </summary>
        protected bool RecalculateAvgStatusColumns(long numReportedLines, long numReportedGeoms, bool oldCadOption, int oldCadMetric)
        {
            return Try(() =>
            {
                // Has no WHERE, so every PubStatistics row gets the same values. Averages are
                // recomputed over the whole queue, size and compression from successful jobs only
                // and publish time from every completed job; COALESCE gives 0 when no job
                // qualifies.
                Execute("UPDATE [PubStatistics] SET " +
                    "[AVG_COMPRESSION] = COALESCE((SELECT AVG([COMPRESSION]) FROM [PubQueue] WHERE [STATUS] = 2 AND [RESULT] = 1), 0), " +
                    "[AVG_NATIVE_SIZE] = COALESCE((SELECT AVG([SOURCE_SIZE]) FROM [PubQueue] WHERE [STATUS] = 2 AND [RESULT] = 1), 0), " +
                    "[AVG_3D_SIZE] = COALESCE((SELECT AVG([DEST_SIZE]) FROM [PubQueue] WHERE [STATUS] = 2 AND [RESULT] = 1), 0), " +
                    "[AVG_PUBLISH_TIME] = COALESCE((SELECT AVG([DURATION]) FROM [PubQueue] WHERE [STATUS] = 2), 0), " +
                    "[REPORTED_LINES] = [REPORTED_LINES] + @lines, [REPORTED_GEOMS] = [REPORTED_GEOMS] + @geoms, " +
                    "[OLD_CAD_COUNT] = [OLD_CAD_COUNT] + @oldCad, [OLD_CAD_METRIC] = [OLD_CAD_METRIC] + @oldCadMetric",
                    "@lines", Math.Max(numReportedLines, 0), "@geoms", Math.Max(numReportedGeoms, 0),
                    "@oldCad", oldCadOption ? 1 : 0, "@oldCadMetric", Math.Max(oldCadMetric, 0));
            });
        }

        protected bool GetStatisticsValue(string column, out float value)
        {
            float read = -1;
            // Reads the first row that comes back; a NULL or a missing row becomes null from
            // Scalar, which Convert.ToSingle turns into 0 while still giving true.
            bool ok = Try(() => read = Convert.ToSingle(Scalar("SELECT [" + column + "] FROM [PubStatistics]")));
            value = read;
            return ok;
        }

        protected bool GetAvgCompessionRatio(out float value)
        {
            return GetStatisticsValue("AVG_COMPRESSION", out value);
        }

        protected bool GetAvgNativeFileSize(out float value)
        {
            return GetStatisticsValue("AVG_NATIVE_SIZE", out value);
        }

        protected bool GetAvg3DFileSize(out float value)
        {
            return GetStatisticsValue("AVG_3D_SIZE", out value);
        }

        protected bool GetPublishedAverageTime(out TimeSpan? value)
        {
            float seconds;
            bool ok = GetStatisticsValue("AVG_PUBLISH_TIME", out seconds);
            // The stored average is taken as seconds, e.g. 3725 gives 01:02:05.
            value = ok ? TimeSpan.FromSeconds(seconds) : (TimeSpan?)null;
            return ok;
        }

        /// <summary>
        /// where must start with a space and WHERE, or be empty to count every job; nameValues are
        /// the pairs that where refers to.
        /// </summary>
        protected bool CountJobs(string where, out long value, params object[] nameValues)
        {
            long read = -1;
            bool ok = Try(() => read = Convert.ToInt64(Scalar("SELECT COUNT(*) FROM [PubQueue]" + where, nameValues)));
            value = read;
            return ok;
        }

        protected bool GetPublishedCount(out long value)
        {
            return CountJobs(" WHERE [STATUS] = 2", out value);
        }

        protected bool GetPublishedSuccessCount(out long value)
        {
            return CountJobs(" WHERE [STATUS] = 2 AND [RESULT] = 1", out value);
        }

        protected bool GetFailResultCount(out long value)
        {
            return CountJobs(" WHERE [STATUS] = 2 AND [RESULT] = 0", out value);
        }

        protected bool GetFilesInProgress(out long value)
        {
            return CountJobs(" WHERE [STATUS] = 1", out value);
        }

        protected bool GetFilesInQueue(out long value)
        {
            return CountJobs(" WHERE [STATUS] = 0", out value);
        }

        protected bool GetTotalFiles(out long value)
        {
            return CountJobs(string.Empty, out value);
        }

        /// <summary>The status table (StatusTableContent names); "Unknown" where a value can't be read.</summary>
        protected Dictionary<string, string> GetStatus()
        {
            Dictionary<string, string> status = new Dictionary<string, string>();
            DateTime? start;
            TimeSpan? average;
            long count;
            // Each value below runs its own query, so the table is not one consistent snapshot and
            // any single failure shows "Unknown" only in that entry.
            bool started = GetStartServiceTime(out start);
            status["stStartTime"] = started ? start.Value.ToString(CultureInfo.CurrentCulture) : "Unknown";
            // Days come first, e.g. 1 day, 2 h, 3 min, 4 s reads "1.02:03:04".
            status["stDuration"] = started ? (DateTime.Now - start.Value).ToString(@"d\.hh\:mm\:ss") : "Unknown";
            // The hh:mm:ss format has no days part, so an average of a day or more shows only its
            // hours, minutes and seconds.
            status["stAverageConversion"] = GetPublishedAverageTime(out average) ? average.Value.ToString(@"hh\:mm\:ss") : "Unknown";
            status["stTotalFiles"] = GetTotalFiles(out count) ? count.ToString() : "Unknown";
            status["stFilesInQueue"] = GetFilesInQueue(out count) ? count.ToString() : "Unknown";
            status["stFilesInProgress"] = GetFilesInProgress(out count) ? count.ToString() : "Unknown";
            status["stFilesComplete"] = GetPublishedCount(out count) ? count.ToString() : "Unknown";
            status["stSucessResult"] = GetPublishedSuccessCount(out count) ? count.ToString() : "Unknown";
            status["stFailResult"] = GetFailResultCount(out count) ? count.ToString() : "Unknown";
            return status;
        }
        #endregion
    }
}
