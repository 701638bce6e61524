/*
 * Fronts the queue database for the publishing service. Most members forward to a QueueDBAccess
 * helper, unwrapping its out argument into a plain return value. Queued job rows are wrapped in
 * PublishingJobRequest objects keyed by queue ID. KillRequest and MoveToTopRequest instead call
 * stored procedures directly through DBAccessHelper and record exceptions in m_lastError rather
 * than throwing. Nothing is cached here, so every property read, and every Status snapshot, goes
 * back to the helpers.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Configuration;
using pellenix.publisher.service.system;
using System.Data.SqlClient;
using System.Data;


namespace pellenix.publisher.service
{
    /// <summary>
    /// Inherits its database helpers from QueueDBAccess, whose constructor receives the connection
    /// string chosen by the constructors below.
    /// </summary>
    public class QueueManager : QueueDBAccess
    {
        #region Properties

        public PubServiceStatus Status
        {
            // A new snapshot is built on every read, re-reading each figure it copies.
            get { return new PubServiceStatus(this); }
        }

        /// <summary>
        /// Alive only when both reads succeed, a heartbeat exists, and its age in seconds does not
        /// exceed the interval. With a 30-second interval, a heartbeat 20 s old counts as alive and
        /// one 45 s old does not. The age is measured from DateTime.UtcNow, so the stored heartbeat
        /// is compared as a UTC time.
        /// </summary>
        public bool PubServiceAlive
        {
            get
            {
                DateTime? heartbeat;
                if (!GetSessionHeartbeat(out heartbeat))
                    return false;

                short interval = -1;
                if (!GetSessionHeartbeatInterval(out interval) || !heartbeat.HasValue)
                    return false;

                var lastHeartbeat = DateTime.UtcNow - heartbeat.Value;

                // Alive unless the last heartbeat is older than the heartbeat interval
                return !(interval < lastHeartbeat.TotalSeconds); 
            }
        }

        /// <summary>
        /// The helper's bool result is discarded. Because the helper takes an out argument it must
        /// assign value, so the -1 initializer is not what a normal call returns. The same holds
        /// for the other out-wrapping properties below.
        /// </summary>
        public float AvgCompressionRatio
        {
            get
            {
                float value = -1;
                GetAvgCompessionRatio(out value);
                return value;
            }
        }

        public float AvgNativeFileSize
        {
            get
            {
                float value = -1;
                GetAvgNativeFileSize(out value);
                return value;
            }
        }

        public float Avg3DFileSize
        {
            get
            {
                float value = -1;
                GetAvg3DFileSize(out value);
                return value;
            }
        }

        public long PublishedCount
        {
            get
            {
                long value = 0;
                GetPublishedCount(out value);
                return value;
            }
        }
        /// <summary>
        /// Passes the same "all" and -1 arguments that GetWaitingRequests and
        /// GetWaitingRequestsCount use as defaults.
        /// </summary>
        public long WaitingCount
        {
            get { return CountJobsInDBQueue("all", -1); }
        }
        public long PublishedSuccessCount
        {
            get
            {
                long value = 0;
                GetPublishedSuccessCount(out value);
                return value;
            }
        }
        /// <summary>
        /// A null from the helper becomes a zero TimeSpan, so this property never returns null
        /// despite its type.
        /// </summary>
        public TimeSpan? PublishedAverageTime
        {
            get
            {
                TimeSpan? value = null;
                GetPublishedAverageTime(out value);
                return value ?? new TimeSpan();
            }
        }
        /// <summary>
        /// Null either when the helper reports failure or when it succeeds but yields no time;
        /// PubServiceStatus treats null as a connection error.
        /// </summary>
        public DateTime? RunningSince
        {
            get
            {
                DateTime? time;
                if (!GetStartServiceTime(out time))
                    return null;

                return time;
            }
        }
        public TimeSpan? DurationTime
        {
            get
            {
				TimeSpan? value = null;
				GetDurationTime(out value);
				return value;
            }
        }
		public Int64 FilesInProgress
        {
            get
            {
                Int64 value = -1;
                GetFilesInProgress(out value);
                return value;
            }
        }

        /// <summary>
        /// PubServiceStatus turns a -1 read here into 0.
        /// </summary>
        public Int64 TotalFiles
        {
            get
            {
                Int64 value = -1;
                GetTotalFiles(out value);
                return value;
            }
        }

        public Int64 FilesInQueue
        {
            get
            {
                Int64 value = -1;
                GetFilesInQueue(out value);
                return value;
            }
        }

		public Int64 FailResultCount
		{
			get
			{
				Int64 value = -1;
				GetFailResultCount(out value);
				return value;
			}
		}

		#endregion



		#region Constructors
		/// <summary>
		/// Reads the "publisher_queue" entry from the configuration file; if that entry is absent,
		/// the indexer returns null and reading ConnectionString throws NullReferenceException.
		/// </summary>
		public QueueManager()
            : base(ConfigurationManager.ConnectionStrings["publisher_queue"].ConnectionString)
        {
        }
        public QueueManager(string connectionString)
            : base(connectionString)
        {
        }
        #endregion


        #region Methods

        // Service WebAPI calls
        public PublishingJobRequest GetItem(long id, out long externalId)
        {
            // Returns null when no job description is found for id; externalId still carries
            // whatever the helper wrote.
            PublishingJobRequest pubRequest = null;
            externalId = -1;

            XDocument jobDescXml = GetJobInfoFromDBQueue(id, out externalId);
            if(jobDescXml != null)
            {
                pubRequest = new PublishingJobRequest(id, externalId, jobDescXml);
            }

            return(pubRequest);
        }
        public bool DeleteItem(long id)
        {
            return(DeleteJobInfoFromDBQueue(id));
        }
        /// <summary>
        /// Wraps each row in a PublishingJobRequest keyed by its queue ID; appId, externalId, start
        /// and count go to the database helper unchanged.
        /// </summary>
        public Dictionary<long, PublishingJobRequest> GetWaitingRequests(string appId = "all", Int64 externalId = -1, Int64 start = 0, Int64 count = 0)
        {
            Dictionary<long, PublishingJobRequest> reqs = new Dictionary<long, PublishingJobRequest>();

            Dictionary<long, JobDescriptionData> jobs = GetWaitingRequestsInDBQueue(appId, externalId, start, count);
            foreach(var job in jobs)
            {
                PublishingJobRequest req = new PublishingJobRequest(job.Key, job.Value.m_externalId, job.Value.m_jobDescriptionXml);
                reqs.Add(job.Key, req);
            }

            return reqs;
        }

        public Dictionary<long, PublishingJobRequest> GetInPublishingRequests(string appId = "all", Int64 externalId = -1, Int64 start = 0, Int64 count = 0)
        {
            Dictionary<long, PublishingJobRequest> reqs = new Dictionary<long, PublishingJobRequest>();

            Dictionary<long, JobDescriptionData> jobs = GetPublishingRequestsInDBQueue(appId, externalId, start, count);
            foreach (var job in jobs)
            {
                // Unlike waiting jobs, these carry m_pubTime, which becomes the request's
                // PublishingStartTime.
                PublishingJobRequest req = new PublishingJobRequest(job.Key, job.Value.m_externalId, job.Value.m_jobDescriptionXml, job.Value.m_pubTime);
                reqs.Add(job.Key, req);
            }

            return reqs;
        }

        /// <summary>
        /// Any exception from the base call is swallowed and the result stays false. deletedIdList
        /// then holds the empty list made here unless the base call had already assigned it, since
        /// an out argument writes straight into the caller's variable.
        /// </summary>
        public bool ClearQueue(out IEnumerable<long> deletedIdList, string appId = "all", Int64 externalId = -1)
        {
            deletedIdList = new List<long>();
            bool result = false;
            try
            {
                result = base.ClearQueue(out deletedIdList, appId, externalId);
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Adds the concurrent-process count under "stConcurrentProcess", first as "Unknown" and
        /// then overwritten only if the read succeeds; Add throws ArgumentException if GetStatus
        /// already returned that key.
        /// </summary>
        public Dictionary<string, string> GetStatusTable()
        {
            Dictionary<string, string> statusesTable = GetStatus();
            int count = -1;
            statusesTable.Add("stConcurrentProcess", "Unknown");
            if (GetCountConcurrentPublishingProcess(out count))
                statusesTable["stConcurrentProcess"] = count.ToString();

            return statusesTable;
        }

        // Publish service options
        // Count of running publishing processes
        public bool GetCountConcurrentPublishingProcess(out int count)
        {
            // Used both by GetStatusTable and by the PubServiceStatus constructor.
            return GetMaxConcurentProcess(out count);
        }

        // Auto deploy feature for importers
        public bool GetAutoDeployImporters(out bool autodeployImporters)
        {
            return GetImporterAutoDeploy(out autodeployImporters);
        }


        public Int64 GetWaitingRequestsCount(string applicationId, Int64 externalId = -1)
        {
            return CountJobsInDBQueue(applicationId, externalId);
        }

        // PubCore Settings form
        public bool GetPubCoreFilePath(out string pubCorePath)
        {
            pubCorePath = "";
            return GetPubCoreFilePathFromConfig(out pubCorePath);
        }
        public bool GetPubCoreImporters(out string pubCoreImporters)
        {
            pubCoreImporters = "";
            return base.GetPubCoreImporters(out pubCoreImporters);
        }
        public bool GetPubCorePlugins(out string pubCorePlugins)
        {
            pubCorePlugins = "";
            return base.GetPubCorePlugins(out pubCorePlugins);
        }

        // Published Items grid
        public List<QueueDBAccess.PublishedItemFromTable> GetPublishedItems(string applicationId, Int64 start, Int32 number, Int64 externalId = -1)
        {
            // The list created here is replaced through the out argument of the base overload,
            // which takes the same values in a different order.
            List<QueueDBAccess.PublishedItemFromTable> items = new List<QueueDBAccess.PublishedItemFromTable>();

            GetPublishedItems(start, number, applicationId, externalId, out items);

            return items;
        }

        public List<QueueDBAccess.WaitingKillItem> GetWaitingKillItems()
        {
            List<QueueDBAccess.WaitingKillItem> items = new List<QueueDBAccess.WaitingKillItem>();
            GetWaitingKillItems(out items);
            return items;
        }
        /// <summary>
        /// These overloads fill a missing externalID and operationCode with -1.
        /// </summary>
        public bool KillRequest(long requestId)
        {
            return KillRequest(requestId, -1, -1);
        }

        public bool KillRequest(long requestId, Int32 operationCode)
        {
            return KillRequest(requestId, -1, operationCode);
        }

        public bool KillRequest(long jobId, Int32 externalID, Int32 operationCode)
        {
            // The Value will nil in case query fail.
            int returnValue = 0;
            
            // Uses DBAccessHelper's connection string, which the QueueDBAccess constructor sets
            // to this instance's.
            using (System.Data.SqlClient.SqlConnection conn = DBAccessHelper.Connect())
            {
                // All three parameters are sent as BigInt, so the Int32 externalID and
                // operationCode are widened; the procedure's integer return status comes back
                // through @RETURN_VALUE.
                System.Data.SqlClient.SqlCommand cmd = DBAccessHelper.CreateStoredProcedure(conn, "KillJob");

                cmd.Parameters.Add("@requestID", System.Data.SqlDbType.BigInt);
                cmd.Parameters["@requestID"].Value = jobId;
                cmd.Parameters.Add("@externalID", System.Data.SqlDbType.BigInt);
                cmd.Parameters["@externalID"].Value = externalID;
                cmd.Parameters.Add("@operationCode", System.Data.SqlDbType.BigInt);
                cmd.Parameters["@operationCode"].Value = operationCode;
               
                System.Data.SqlClient.SqlParameter returnParam = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                returnParam.Direction = System.Data.ParameterDirection.ReturnValue;

                try
                {
                    try
                    {
                        conn.Open();
                        System.Data.SqlClient.SqlDataReader queryReader = cmd.ExecuteReader();
                        // The reader is closed before the return parameter is read, because
                        // ADO.NET fills return and output parameters only once the reader is
                        // closed.
                        queryReader.Close();

                        if (returnParam.SqlValue == null)
                        {
                            // Something wrong happen in the database call
                            returnValue = 0;
                        }
                        else
                        {
                            // A failed parse leaves returnValue at 0.
                            int.TryParse(returnParam.SqlValue.ToString(), out returnValue);
                        }
                    }
                    catch (Exception exception)
                    {
                        // An exception leaves returnValue at 0, so the method then also returns
                        // true; the message is kept only in m_lastError.
                        m_lastError = exception.Message;
                    }
                }
                finally
                {
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
            }

            return (returnValue == 0); // Return true if no operation were performed, else false
        }

        /// <summary>
        /// Returns true in every case; a failure to open the connection or run SetMaxJobPriority
        /// shows up only in m_lastError.
        /// </summary>
        public bool MoveToTopRequest(long jobId)
        {
            using (System.Data.SqlClient.SqlConnection conn = DBAccessHelper.Connect())
            {
                System.Data.SqlClient.SqlCommand cmd = DBAccessHelper.CreateStoredProcedure(conn, "SetMaxJobPriority");

                cmd.Parameters.Add("@requestID", System.Data.SqlDbType.BigInt);
                cmd.Parameters["@requestID"].Value = jobId;

                try
                {
                    try
                    {
                        conn.Open();
                        cmd.ExecuteReader();
                    }
                    catch (Exception exception)
                    {
                        m_lastError = exception.Message;
                    }
                }
                finally
                {
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
            }

            return true;
        }

        // Publish service options
        // Count of running publishing processes
        public bool SetCountConcurrentPublishingProcess(int pubProcessCount)
        {
            return SetMaxConcurentProcess(pubProcessCount);
        }

        // Auto deploy feature for importers
        public bool SetAutoDeployImporters(bool autoDeployEnable)
        {
            return SetImporterAutoDeploy(autoDeployEnable);
        }

        // PubCore Settings form
        public bool SetPubCoreFilePath(string pubCorePath)
        {
            return SetPubCoreFilePathFromConfig(pubCorePath);
        }
        public bool SetPubCoreImporters(string pubCoreImporters)
        {
            return base.SetPubCoreImporters(pubCoreImporters);
        }
        public bool SetPubCorePlugins(string pubCorePlugins)
        {
            return base.SetPubCorePlugins(pubCorePlugins);
        }


        /// <summary>
        /// The AddJob overloads differ only in which of externalID and timestamp they supply,
        /// defaulting to -1 and null; each returns AddJobToDBQueue's result unchanged.
        /// </summary>
        public Int64 AddJob(XDocument jobXml, string applicationId)
        {
            return AddJobToDBQueue(jobXml, applicationId, -1, null, 1);
        }

        public Int64 AddJob(XDocument jobXml, string applicationId, Int64 externalID)
        {
            return AddJobToDBQueue(jobXml, applicationId, externalID, null, 1);
        }

        public Int64 AddJob(XDocument jobXml, string applicationId, Int64 externalID, DateTime timestamp)
        {
            return AddJobToDBQueue(jobXml, applicationId, externalID, timestamp, 1);
        }

        // Set the # of days after which completed jobs are cleaned up
        public bool SetCleanupTime(Int32 days)
        {
            return SetCleanupCompleteTime(days);
        }

        // Get the # of days after which completed jobs are cleaned up
        public bool GetCleanupTime(out Int32 days)
        {
            days = 0;
            // GetCleanupCompleteTime takes days by ref, so days must be assigned first; 0 is what
            // the caller sees if the helper leaves it unchanged.
            return GetCleanupCompleteTime(ref days);
        }

        #endregion
    }
}
