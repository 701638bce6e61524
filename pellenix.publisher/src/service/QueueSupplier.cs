using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Xml.Linq;
using System.Configuration;
using pellenix.publisher.service.system;

namespace pellenix.publisher.service
{
	/// <summary>
	/// This class simply take publishing request and send them to the database queue.
	/// It also have access to the DB queue service table to verify if the service is active.
	/// The normal usage is to launch calls that simply say "Publish these" returns (non blocking) and wait to be notified.  
	///   ~QueueSupplier make sure to persist resque data (jobIds) in DB and keep tracking of whatever the service is working or not.
	/// </summary>
	public class QueueSupplier : QueueDBAccess, IDisposable
	{
		/// <summary>
		/// Per-job progress kept in memory: InQueue, then InProgress, then Complete, and ToDelete
		/// before removal.
		/// </summary>
		public enum RequestStatus { InQueue=0, InProgress, Complete, ToDelete };
		//
		protected string m_applicationName = string.Empty;
        public long Count
        {
            // Reads the DB each time, so every access is a query; -1 is passed through as the
            // second argument.
            get { return this.CountJobsInDBQueue( this.m_applicationName, -1 ); }
        }
		protected bool m_runJobMonitor = false;
		protected System.Threading.Thread m_queueMonitorThreadHandle = null;

		//this map is used to link the request with the external Id given from the calling app. It will also be the base to reconnect the queue and get the response from the server
		protected Random m_jobIdGenrator = new Random( DateTime.Now.Millisecond );
		/// <summary>
		/// Keyed by DB job id, shared by callers of AddRequest and the monitor thread, so it has to
		/// be a concurrent map.
		/// </summary>
		protected ConcurrentDictionary<long, RequestStatus> m_submittedRequests = new ConcurrentDictionary<long, RequestStatus>();

		//used to send call back to the main UI thread which will allows easy binding with winform controls.
		//This poject is not meant to be used in asp.net web jobs; but could be used in console application.
		private ISynchronizeInvoke synchronizingObject = null;
		public ISynchronizeInvoke SynchronizingObject
		{
			get { return synchronizingObject; }
			set { this.synchronizingObject = value; }
		}
        //
        public short HeartBeatInterval
        {
            get
            {
                Int16 timeout = -1;
                this.GetSessionHeartbeatInterval( out timeout );
                return timeout;
            }
        }
        //
        public short LiveCycleInterval
        {
            get
            {
                Int16 timeout = -1;
                this.GetLiveCycleInterval( ref timeout );
                return timeout;
            }
        }
		//
		public event OnPublishComplete PublishComplete;
		public event OnPublishStart PublishStart;

		#region ctors
		/// <summary>
		/// Throws when the "publisher_queue" connection string is not in the config file.
		/// </summary>
		public QueueSupplier( string applicationName ): base( ConfigurationManager.ConnectionStrings["publisher_queue"].ConnectionString )
		{
			this.m_applicationName = applicationName;

			if ( this.m_queueMonitorThreadHandle == null )
			{
				Console.Out.WriteLine( "Start Job Monitor" );
				this.m_queueMonitorThreadHandle = new Thread( new ThreadStart( this.JobMonitor ) );
				this.m_queueMonitorThreadHandle.Start();
			}
		}
		//
        public QueueSupplier( string connectionString, string applicationName ): base( connectionString )
        {
            this.m_applicationName = applicationName;

            // The flag is still false here, since only the monitor thread sets it, so this always
            // starts a thread.
            if ( !this.m_runJobMonitor )
            {
                Console.Out.WriteLine( "Start Job Monitor" );
                this.m_queueMonitorThreadHandle = new Thread( new ThreadStart( this.JobMonitor ) );
                this.m_queueMonitorThreadHandle.Start();
            }
        }
		#region Dispose
		public void Dispose()
		{
			m_runJobMonitor = false;
			if ( m_queueMonitorThreadHandle != null )
			{
				// Waits up to 5 s, which covers the 1 s sleep plus one DB pass; only a thread
				// still alive after that is aborted.
				m_queueMonitorThreadHandle.Join( 5000 );
				if ( m_queueMonitorThreadHandle.IsAlive )
					m_queueMonitorThreadHandle.Abort();
				m_queueMonitorThreadHandle = null;
			}
		}
		#endregion
		//
		#endregion

		/// <summary>
		/// Request publishing for a particular job passing a description in XML format.
		/// </summary>
		/// <param name="jobDescriptionXml"></param>
		/// <param name="externalId"></param>
		/// <returns>negative value indicates an error</returns>
		public long AddRequest( XDocument jobDescriptionXml, long externalId = -1, DateTime? timeStamp = null, int priority = 1 )
		{
			PublishingJobRequest request = new PublishingJobRequest( jobDescriptionXml );
			long jobId = this.AddJobToDBQueue( request.XML, this.m_applicationName, externalId, timeStamp, priority );
			// Valid job ids are 1 or greater; anything lower means the insert failed.
			if ( jobId >= 1 )
			{
                // The key comes from the DB and is normally new; the retry only loops while the
                // same id is already held, such as when the monitor adopted it first.
                while ( !this.m_submittedRequests.TryAdd( jobId, RequestStatus.InQueue ) )
                    Thread.Sleep( 100 );

                // Restarts the monitor after Dispose set the handle to null, so the instance can
                // be used again.
                if (m_queueMonitorThreadHandle == null)
                {
                    Console.Out.WriteLine("Start Job Monitor");
                    this.m_queueMonitorThreadHandle = new Thread(new ThreadStart(this.JobMonitor));
                    this.m_queueMonitorThreadHandle.Start();
                }

				return jobId;
			}
			//it failed on the DB...
			return -1;
		}
		//to use with the planned "automator" service
		public long AddRequest( string nativeSourceFile, long externalId = -1 )
		{
			// Only rooted paths are accepted, since the file is located by a process other than
			// this one; relative paths return -1 without touching the DB.
			if ( !System.IO.Path.IsPathRooted( nativeSourceFile ) )
				return -1;
			PublishingJobRequest request = new PublishingJobRequest();
			request.SetSource( nativeSourceFile );
			long jobId = this.AddJobToDBQueue( request.XML, this.m_applicationName, externalId );
			if ( jobId >= 1 )
			{
				while ( !this.m_submittedRequests.TryAdd( jobId, RequestStatus.InQueue ) )
					System.Threading.Thread.Sleep( 100 );

                if (m_queueMonitorThreadHandle == null)
                {
                    Console.Out.WriteLine("Start Job Monitor");
                    this.m_queueMonitorThreadHandle = new Thread(new ThreadStart(this.JobMonitor));
                    this.m_queueMonitorThreadHandle.Start();
                }
				return jobId;
			}
			//it failed on the DB...
			return -1;
		}
		//
		protected void SignalRequestInProgress( long jobId )
		{
			if ( this.SynchronizingObject != null && this.SynchronizingObject.InvokeRequired )
			{
				// BeginInvoke does not wait, so the monitor loop continues while the handler runs
				// on the UI thread.
				this.SynchronizingObject.BeginInvoke( this.PublishStart, new Object[] { this, jobId } );
			}
			else
				this.PublishStart( this, jobId );
		}
		//
		protected void SignalRequestComplete( long jobId, long externalId, XDocument resultXml )
		{
			if ( this.SynchronizingObject != null && this.SynchronizingObject.InvokeRequired )
			{
				this.SynchronizingObject.BeginInvoke( this.PublishComplete, new Object[] { this, jobId, externalId, new PublishingServiceResult( jobId, resultXml ) } );
			}
			else
				this.PublishComplete( this, jobId, externalId, new PublishingServiceResult( jobId, resultXml ) );
		}
		//
		protected void JobMonitor()
		{
			long loopCount = 0;
            this.m_runJobMonitor = true;
			// The flag is set here on the monitor thread, not in the constructor, so a Dispose
			// that runs before the thread reaches this line can be overwritten and the loop keeps
			// running.
			while ( this.m_runJobMonitor )
			{
				// Scan for jobs in progress
				List<long> jobs = this.GetInProgressJobListFromDB( this.m_applicationName );
				if ( jobs != null && jobs.Count > 0 )
				{
					foreach ( long jobId in jobs )
					{
                        // Jobs found in the DB but unknown to this instance, e.g. submitted before
                        // a restart, are adopted here, so the map can be rebuilt from the queue
                        // table alone.
                        if ( !this.m_submittedRequests.ContainsKey( jobId ) )
                        {
                            while ( !this.m_submittedRequests.TryAdd( jobId, RequestStatus.InQueue ) )
                                System.Threading.Thread.Sleep( 100 );
                        }
                        // Start is signalled only on the change into InProgress; later passes that
                        // see the same job again raise nothing.
                        if ( this.m_submittedRequests[jobId] != RequestStatus.InProgress )
                        {
                            this.m_submittedRequests[jobId] = RequestStatus.InProgress;
                            try
                            {
                                // A handler that throws must not end the monitor thread, so the
                                // exception is dropped and the job stays marked InProgress.
                                this.SignalRequestInProgress( jobId );
                            }
                            catch( Exception e )
                            {
                            }
                        }
					}
				}
				// Scan for jobs completed
				Dictionary<long, QueueDBAccess.JobResultData> completedJobs = this.GetCompletedJobListFromDB( this.m_applicationName );
				if ( completedJobs != null && completedJobs.Count > 0 )
				{
					foreach ( KeyValuePair<long, QueueDBAccess.JobResultData> job in completedJobs )
					{
                        if ( !this.m_submittedRequests.ContainsKey( job.Key ) )
                        {
                            while ( !this.m_submittedRequests.TryAdd( job.Key, RequestStatus.InQueue ) )
                                Thread.Sleep( 100 );
                        }
                        if ( this.m_submittedRequests[job.Key] == RequestStatus.InQueue )
						{
							this.m_submittedRequests[job.Key] = RequestStatus.InProgress;
							try
							{
								this.SignalRequestInProgress( job.Key );
							}
                            catch( Exception e )
                            {
							}
                        }
                        // A job found completed while still InQueue was first moved to InProgress
                        // above, so listeners always get PublishStart before PublishComplete for
                        // the same job.
                        if ( this.m_submittedRequests[job.Key] != RequestStatus.Complete )
                        {
                            // The status is set before the signal, so a handler that throws still
                            // leaves the job Complete and it is not reported again.
                            this.m_submittedRequests[job.Key] = RequestStatus.Complete;
                            try
                            {
                                this.SignalRequestComplete( job.Key, job.Value.m_externalId, job.Value.m_jobResultXml );
                            }
                            catch( Exception e )
                            {
                            }
                        }
					}
				}
                // Cleanup KeyMap (job id of jobs which are no longer in the queue)
                if ( ( loopCount % 10 ) == 0 )
                {
                    List<long> toRemove = new List<long>();
                    foreach ( KeyValuePair<long, RequestStatus> keyValue in this.m_submittedRequests )
                    {
                        if ( keyValue.Value == RequestStatus.ToDelete )
                        {
                            toRemove.Add( keyValue.Key );
                        }
                        else if ( keyValue.Value == RequestStatus.Complete )
                        {
                            this.m_submittedRequests[keyValue.Key] = RequestStatus.ToDelete;
                        }
                    }
                    foreach ( long toDelete in toRemove )
                    {
                        RequestStatus dummy = RequestStatus.Complete;
                        this.m_submittedRequests.TryRemove( toDelete, out dummy );
                    }
                }
                loopCount++;

				// Sleep a while before starting a new pass
				Thread.Sleep( 1000 );
			}
		}
        // send the heartbeat... update the service state.
        internal bool Heartbeat()
        {
            return base.SetCurrentSessionHeartbeatOnDB();
        }
	}
    public delegate void OnPublishComplete( QueueSupplier queue, long jobId, long externalId, PublishingServiceResult jobRes );
    public delegate void OnPublishStart( QueueSupplier queue, long jobId );
}
