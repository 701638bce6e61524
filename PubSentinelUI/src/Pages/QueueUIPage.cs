/*
 * Shows the publishing queue of one sentinel job as two panels of request widgets, one for
 * requests in progress and one for waiting requests, refreshed on a timer.
 * InitializeQueueInfrastructure must run first, on the UI thread: it stores both panels, creates
 * the queue manager, captures the UI scheduler and starts the base-class timer, whose ticks call
 * readQueueData. That method queries the queue on a pool thread, then hands the results to
 * UpdateQueuePanel on the UI thread. UpdateQueuePanel rebuilds only the panels whose list changed.
 * Kill and move-to-top clicks on a widget pause the timer, act on the queue and restart the timer.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using PubSentinelUI.Properties;
using System.IO;
using System.Threading.Tasks;
using System.ComponentModel;
using pellenix.publisher.service;
using pellenix.publisher.system;
using System.Threading;
using pellenix.publisher.sentinel.system;

namespace PubSentinelUI.Pages
{
    /// <summary>
    /// Derived pages supply the two panels. They can override OnUpdateResultComplete and
    /// OnRefreshPaused to react to each refresh and to each pause.
    /// </summary>
    public class QueueUIPage : SentinelUIPage
    {      
        #region Data Members

        protected QueueManager m_queue;

        /// <summary>
        /// Continuations of the background read run on this scheduler, because WPF panels may only
        /// be changed from the thread that owns them.
        /// </summary>
        protected TaskScheduler m_UIScheduler;

        /// <summary>
        /// Holds the continuation of the last read, not the query task, so the busy check in
        /// readQueueData covers both the database read and the panel redraw.
        /// </summary>
        protected Task m_updateTask;

        /// <summary>
        /// Set on every update from the waiting-count query. That query takes no display limit,
        /// unlike the waiting list, which is fetched with m_maxItemsToDisplay.
        /// </summary>
        protected long m_queueCount;
        protected StackPanel m_inProgressTarget;
        protected StackPanel m_waitingTarget;

        /// <summary>
        /// The lists last shown. UpdateQueuePanel compares new results against these, and
        /// SetSentinelJob sets both to null so that the next update rebuilds both panels.
        /// </summary>
        protected Dictionary<Int64, PublishingJobRequest> m_inProgressPubJobs = new Dictionary<Int64, PublishingJobRequest>();
        protected Dictionary<Int64, PublishingJobRequest> m_waitingPubJobs = new Dictionary<Int64, PublishingJobRequest>();
      
        /// <summary>
        /// Static, so every queue page shares one setting. Widgets copy it when they are created,
        /// so a change appears only after a panel is rebuilt.
        /// </summary>
        protected static bool m_showDetails;
        public bool ShowDetails
        {
            get { return m_showDetails; }
            set { m_showDetails = value; }
        }

        /// <summary>
        /// Stays -1 until SetSentinelJob is called, and is passed unchanged to each of the three
        /// queue queries.
        /// </summary>
        protected long m_sentinelJobId = -1;

        protected int m_maxItemsToDisplay = 30;

        #endregion

        #region Constructors

        public QueueUIPage()
        {
            this.OrderIdx = 20;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Stops the timer and drops it, so an unloaded page stops polling.
        /// InitializeQueueInfrastructure must run again before Pause or Start can be used.
        /// </summary>
        protected void Page_Unloaded(object sender, RoutedEventArgs e) 
        {
            ResetUpdates();
        }

        #endregion queue UI

       #region queue infrastructure initialization

        protected void InitializeQueueInfrastructure(StackPanel inProgressPanel, StackPanel waitingPanel)
        {
            m_inProgressTarget = inProgressPanel;
            m_waitingTarget = waitingPanel;

            m_queue = new QueueManager(QueueConnectionString);
      
            // Captures the caller's synchronization context, so this method must be called on the
            // UI thread. InitializeUpdates also binds the timer to the current dispatcher.
            m_UIScheduler = TaskScheduler.FromCurrentSynchronizationContext();

            // InitializeUpdates reads QueueInterval as milliseconds, and every timer tick calls
            // readQueueData.
            InitializeUpdates(m_application.QueueInterval, (object s, EventArgs args) => { readQueueData(); });

        }

        #endregion queue infrastructure

        #region queue DB worker

        protected void readQueueData()
        {
            //If there is another update process runing, ignore this execution.
            if (m_updateTask != null)
            {
                // A task that is still queued or running means the last poll has not finished, so
                // this tick is skipped. A completed, faulted or cancelled task lets a new read
                // start. Ticks run on the UI thread, so two ticks never race on this check.
                if ((m_updateTask.Status == TaskStatus.Running) ||
                    (m_updateTask.Status == TaskStatus.WaitingForChildrenToComplete) ||
                    (m_updateTask.Status == TaskStatus.WaitingToRun) ||
                    (m_updateTask.Status == TaskStatus.WaitingForActivation))
                    return;
            }
            // All three database calls run on a thread-pool thread so they do not block the UI.
            // Their results travel to the continuation in an anonymous object.
            m_updateTask = Task.Factory.StartNew(() =>
            {
                var inProgressPubJobs = m_queue.GetInPublishingRequests("Sentinel", m_sentinelJobId, 0, 0);
                var waitingPubJobs = m_queue.GetWaitingRequests("Sentinel", m_sentinelJobId, 0, m_maxItemsToDisplay);
                var queueCount = m_queue.GetWaitingRequestsCount("Sentinel", m_sentinelJobId);

                return new { QueueCount = queueCount, Waiting = waitingPubJobs, InProgress = inProgressPubJobs };
            })
           .ContinueWith(
               (t) =>
               {
                   // Runs on m_UIScheduler, so the panel changes happen on the UI thread.
                   UpdateQueuePanel(t.Result.InProgress, t.Result.Waiting, t.Result.QueueCount);
               }, default(CancellationToken), TaskContinuationOptions.None, m_UIScheduler);         
        }

        /// <summary>
        /// Compares each new list with the stored one by values, in enumeration order, using
        /// PublishingJobRequest equality, and refreshes a panel only when they differ. When either
        /// stored list is null, as after SetSentinelJob, both flags stay false and both panels are
        /// rebuilt.
        /// </summary>
        protected void UpdateQueuePanel(Dictionary<Int64, PublishingJobRequest> inProgressPubJobs, Dictionary<Int64, PublishingJobRequest> waitingPubJobs, long queueCount)
        {

            bool bWaitingEqual = false;
            bool bInProgressEqual = false;

            m_queueCount = queueCount;

            if (m_inProgressPubJobs != null && m_waitingPubJobs != null)
            {
                if (inProgressPubJobs.Values.SequenceEqual(m_inProgressPubJobs.Values))
                    bInProgressEqual = true;

                if (waitingPubJobs.Values.SequenceEqual(m_waitingPubJobs.Values))
                    bWaitingEqual = true;
            }

            if (!bInProgressEqual)
            {
                m_inProgressPubJobs = inProgressPubJobs;
                RefreshInProgressList();
            }
            if (!bWaitingEqual)
            {
                m_waitingPubJobs = waitingPubJobs;
                RefreshWaitingList();
            }
            // Called after every update, whether or not anything changed, so derived pages can
            // show the new m_queueCount.
            OnUpdateResultComplete();
        }

        /// <summary>
        /// Handlers are detached before the children are cleared, so the removed widgets stop
        /// referring back to this page.
        /// </summary>
        protected void RefreshInProgressList()
        {
            foreach (PublishingRequestWidget p in m_inProgressTarget.Children)
            {
                p.KillRequest -= pubWindget_KillRequest;
                p.MoveToTopRequest -= pubWindget_MoveToTopRequest;
            }
            m_inProgressTarget.Children.Clear();

            if (m_inProgressPubJobs != null)
            {
                foreach (var item in m_inProgressPubJobs)
                {

                    PublishingRequestWidget pubWindget = new PublishingRequestWidget(item.Value, true) { ShowDetails = m_showDetails };
                    pubWindget.KillRequest += new MouseButtonEventHandler(pubWindget_KillRequest);
                    pubWindget.MoveToTopRequest += new MouseButtonEventHandler(pubWindget_MoveToTopRequest);
                    // Each read of AllSentinelJobs reloads the whole job list from the database.
                    // This check and the lookup below therefore query it twice for every detailed
                    // widget.
                    if (m_showDetails && AllSentinelJobs.ContainsKey(item.Value.ExternalID))
                    {
                        pubWindget.SentinelJobName = AllSentinelJobs[item.Value.ExternalID].JobName;
                        pubWindget.SetPublishingStartTime(item.Value.PublishingStartTime);
                        // The size is set only when the source path names an existing file.
                        // Otherwise the widget gets no size.
                        if (File.Exists(item.Value.Source))
                        {
                            FileInfo fi = new FileInfo(item.Value.Source);
                            pubWindget.SetSentinelSize(fi.Length);
                        }
                    }
                    m_inProgressTarget.Children.Add(pubWindget);
                }
            }
        }

        /// <summary>
        /// Works like RefreshInProgressList, except that widgets are built with false and get no
        /// publishing start time.
        /// </summary>
        protected void RefreshWaitingList()
        {
            foreach (PublishingRequestWidget p in m_waitingTarget.Children)
            {
                p.KillRequest -= pubWindget_KillRequest;
                p.MoveToTopRequest -= pubWindget_MoveToTopRequest;
            }
            m_waitingTarget.Children.Clear();

            if (m_waitingPubJobs != null)
            {
                foreach (var item in m_waitingPubJobs)
                {

                    PublishingRequestWidget pubWindget = new PublishingRequestWidget(item.Value, false) { ShowDetails = m_showDetails };
                    pubWindget.KillRequest += new MouseButtonEventHandler(pubWindget_KillRequest);
                    pubWindget.MoveToTopRequest += new MouseButtonEventHandler(pubWindget_MoveToTopRequest);
                    if (m_showDetails && AllSentinelJobs.ContainsKey(item.Value.ExternalID))
                    {
                        pubWindget.SentinelJobName = AllSentinelJobs[item.Value.ExternalID].JobName;
                        if (File.Exists(item.Value.Source))
                        {
                            FileInfo fi = new FileInfo(item.Value.Source);
                            pubWindget.SetSentinelSize(fi.Length);
                        }
                    }
                    m_waitingTarget.Children.Add(pubWindget);
                }
            }
        }

        /// <summary>
        /// Switches the page to another job and empties both panels at once. The null checks allow
        /// this to be called before InitializeQueueInfrastructure.
        /// </summary>
        protected void SetSentinelJob(long jobId)
        {
            m_sentinelJobId = jobId;
            m_inProgressPubJobs = null;
            m_waitingPubJobs = null;
            if (m_inProgressTarget != null)
            {
                m_inProgressTarget.Children.Clear();
            }
            if (m_waitingTarget != null)
            {
                m_waitingTarget.Children.Clear();
            }
        }

        /// <summary>
        /// Hook that UpdateQueuePanel calls at the end of every update.
        /// </summary>
        protected virtual void OnUpdateResultComplete()
        {
        }

        /// <summary>
        /// Hook that receives true when a widget command pauses the timer and false when the
        /// command restarts it.
        /// </summary>
        protected virtual void OnRefreshPaused(bool flag)
        { }

        #endregion queue DB worker

        #region queue commands processors

        /// <summary>
        /// The widget moves to the top of the waiting panel at once, and the queue is then asked to
        /// reorder. The next poll redraws the panel in the queue's own order. The timer is
        /// restarted only if it was running before.
        /// </summary>
        private void pubWindget_MoveToTopRequest(object sender, MouseButtonEventArgs e)
        {
            PublishingRequestWidget widget = sender as PublishingRequestWidget;
            bool wasRunning = false;
            if (Running)
            {
                PauseUpdates();
                OnRefreshPaused(true);
                wasRunning = true;
            }
            if (widget != null)
            {
                m_waitingTarget.Children.Remove(widget);
                m_waitingTarget.Children.Insert(0, widget);
                m_queue.MoveToTopRequest(widget.RequestID);
            }
            if (wasRunning)
            {
                StartUpdates();
                OnRefreshPaused(false);
            }
        }

        protected void pubWindget_KillRequest(object sender, MouseButtonEventArgs e)
        {
            bool wasRunning = false;
            PublishingRequestWidget widget = sender as PublishingRequestWidget;

            // MessageBox.Show runs a modal loop in which dispatcher timer ticks still fire.
            // Pausing first keeps polls from rebuilding the panels while the dialog is open.
            if (Running)
            {
                PauseUpdates();
                OnRefreshPaused(true);
                wasRunning = true;
            }

            if (widget != null)
            {
                if (MessageBox.Show(string.Format("{0} {1}?", Properties.Resources.QueueUIPage_Are_you_sure_you_want_to_kill, widget.RequestID),
                   Properties.Resources.Confirmation_Required_caption, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    m_queue.KillRequest(widget.RequestID);
            }
            if (wasRunning)
            {
                StartUpdates();
                OnRefreshPaused(false);
            }
        }

        /// <summary>
        /// Clears the queue on a BackgroundWorker thread, with jobId passed as the worker argument.
        /// When ClearQueue returns true, the ids it reports in failedPublished are cancelled
        /// through the sentinel database manager. Nothing reports back to the UI, so the panels
        /// catch up on a later poll.
        /// </summary>
        protected void ClearQueue(long jobId)
        {
            try
            {
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += (s, args) =>
                    {
                        IEnumerable<long> failedPublished = new List<long>();
                        if (m_queue.ClearQueue(out failedPublished, "Sentinel", (long)args.Argument))
                            m_sentServiceManager.CancelElements(failedPublished);

                    };
                bw.RunWorkerAsync(jobId);
            }
            catch { }
        }

        #endregion queue commands processors

    }
}
