using System;
using System.Collections.Generic;
using pellenix.publisher.service.system;
using pellenix.publisher.system;
using System.Xml.Linq;

namespace pellenix.publisher.service
{
    /// <summary>
    /// Provides access to the publishing service queue database.
    /// </summary>
    internal class QueueConsumer : QueueDBAccess
    {
        /// <summary>
        /// Provides access to methods for the Queue Database and abstracts
        /// the DB calls.
        /// </summary>
        /// <param name="connectionString">SQL Server DB Connection string</param>
        internal QueueConsumer(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// Get or set the session heartbeat interval from the DB
        /// </summary>
        public Int16 HeartBeatInterval 
        {
            get
            {
                short tmpInt = -1;
                // The success result is ignored, so this returns -1 only if the call leaves the
                // out value unset; the caller cannot tell a failed read from a stored value.
                GetSessionHeartbeatInterval(out tmpInt);
                return tmpInt;
            }

            set
            {
                SetSessionHeartbeatInterval(value);
            }
        }

        /// <summary>
        /// Get or set the livecycle time interval from the DB.
        /// </summary>
        public Int16 LiveCycleInterval
        {
            get
            {
                short tmpInt = -1;
                // Unlike the heartbeat getter this passes by ref, so -1 stays when the call does
                // not assign the value.
                GetLiveCycleInterval(ref tmpInt);
                return tmpInt;
            }

            set
            {
                SetLiveCycleInterval(value);
            }
        }
        
        /// <summary>
        /// Initialize a new session and delete any existing session with the
        /// same session ID. Only call this method at startup.
        /// </summary>
        /// <returns>true if successful, otherwise false</returns>
        public bool InitializeSessionInDB()
        {
            return base.InitializeSessionInDB();
        }

        /// <summary>
        /// Retrieve the next job from the job queue. The status of the job is
        /// updated as well.
        /// </summary>
        /// <returns>the publishing job, or null if no job was available</returns>
        public PublishingJob GetJob(out Int64 jobID, out string applicationId, out Int64 externalId) 
        {
            PublishingJob job;
            XDocument jobXML = null;
            externalId = -1;
            applicationId = null;
            
            // Only a positive ID counts as a job; zero or a negative value means the queue had
            // nothing, and the job stays null.
            jobID = GetJobFromDBQueue(ref jobXML, ref applicationId, ref externalId);

            if (jobID > 0)
            {
                job = new PublishingJob(jobXML);
            }
            else
            {
                job = null;
            }
            return job;
        }

        /// <summary>
        /// Save the publishing result to the Queue Database. The job status in the 
        /// database will be updated indicating it is complete.
        /// </summary>
        /// <param name="jobId">publishing jobs ID in the database.</param>
        /// <param name="res">a publishing result object containing the XML document
        /// to store in the database.</param>
        /// <returns>true if successful</returns>
        public bool SaveCompleteJob(Int64 jobId, PublishingResult res) 
        {
            // Averages are recalculated only after the completion is stored; if marking fails,
            // nothing else is touched and false is returned.
            if (MarkJobAsCompleteInDB(jobId, res.XML, res.Result)) 
            {
                Int64 numReportedLines = -1;
                Int64 numReportedGeoms = -1;
                float minReportedSpeed = -1.0f;
                bool oldCadOption = false;
                int oldCadMetric = -1;

                int parseRes = ParseResultData(res.XML.ToString(), out numReportedLines, out numReportedGeoms, out minReportedSpeed, out oldCadOption, out oldCadMetric);
                // A parse result of -2 or lower skips the average update and the method returns
                // false, although the job is already marked complete in the DB.
                if (parseRes > -2)
                {
                    if (RecalculateAvgStatusColumns(numReportedLines, numReportedGeoms, oldCadOption, oldCadMetric))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Call the UpdateHeartbeat stored procedure to update the current sessions
        /// heartbeat.
        /// </summary>
        public bool Heartbeat() 
        {
         return SetCurrentSessionHeartbeatOnDB(); 
        }

        /// <summary>
        /// Cleanup the database by deleting records older than the configured
        /// number of days. No records are deleted if fewer than one day is configured.
        /// </summary>
        /// <returns>the current time if successful, otherwise null.</returns>
        public DateTime? CleanupComplete() 
        {
            int nNumberOfDaysConfigured = 0;
            if (!GetCleanupCompleteTime(ref nNumberOfDaysConfigured))
            {
                return null;
            }

            // A configured value of zero or less disables deletion but still reports success with
            // the current time.
            if (nNumberOfDaysConfigured < 1)
            {
                return DateTime.UtcNow;
            }

            // The threshold is counted back from now in UTC; for example 30 configured days at
            // noon UTC gives noon UTC thirty days earlier.
            DateTime dtFirstThresholdDate = DateTime.UtcNow.AddDays(-1 * (Double)nNumberOfDaysConfigured);

            if (!DeleteOldRecords(dtFirstThresholdDate))
            {
                return null;
            }

            // The time is read again after deletion, so it is the end of the cleanup and not the
            // threshold base.
            return DateTime.UtcNow;
        }

        internal Int64 GetMaxConcurentProcessCount()
        {
            int nMaxThreads = 0;
            // The success result is ignored; 0 is returned if the call leaves the value unset.
            GetMaxConcurentProcess(out nMaxThreads);
            return nMaxThreads;
        }

        internal string GetPubCoreFilePath()
        {
            string strPubCoreFilePath = String.Empty;
            // The success result is ignored; an empty path is returned if the call leaves the
            // value unset.
            GetPubCoreFilePathFromConfig(out strPubCoreFilePath);
            return strPubCoreFilePath;
        }

        internal bool GetImporterAutoDeploy()
        {
            bool bShouldAutoDeploy = false;
            // Without a result from the call the value stays false, so auto-deploy is off by
            // default.
            GetImporterAutoDeploy(out bShouldAutoDeploy);
            return bShouldAutoDeploy;
        }
    }
}
