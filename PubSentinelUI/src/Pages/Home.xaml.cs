/*
 * A dashboard page that polls the publishing queue and the sentinel service on a timer, shows both
 * services' status, and keeps two running graphs. Each tick calls readQueueData, which starts a
 * background task. The task reads the waiting and in-publishing requests for "Sentinel", sums the
 * in-publishing source file sizes in MB, and refreshes the two service statuses only every few
 * ticks. A continuation on the UI scheduler then calls UpdateGraphs, which writes the labels and
 * appends one point to each graph. The task and the continuation exchange results only through the
 * instance fields, and the pause button toggles polling through the base page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using pellenix.publisher.service;
using pellenix.publisher.system;
using pellenix.publisher.sentinel.system;
using pellenix.system;
using PubSentinelUI.Pages;
using System.Threading.Tasks;

namespace PubSentinelUI.Pages
{
    public partial class Home : SentinelUIPage
    {
        /// <summary>
        /// Static, so every instance of the page hands these same two lists to its graphs.
        /// </summary>
        protected static List<double> s_queueCountValues = new List<double>(); 
        protected static List<double> s_pubSizeValues = new List<double>(); 
        protected QueueManager m_queue;
        /// <summary>
        /// Waiting plus in-publishing request count, written by the background task and read on the
        /// UI thread.
        /// </summary>
        protected double m_queueCount;
        /// <summary>
        /// Total size in MB of the source files being published; it keeps its previous value when
        /// the in-publishing read returns null.
        /// </summary>
        protected double m_publishingSizeMB; 
        /// <summary>
        /// Ticks since the service statuses were last read; it decides when the next status read
        /// happens.
        /// </summary>
        protected long m_updateCounter;
        protected Task m_updateTask;
        protected PubServiceStatus m_pubServiceStatus;
        protected SentinelServiceStatus m_sentServiceStatus;
        protected SolidColorBrush m_textBrush;
        protected SolidColorBrush m_textErrorBrush;
        /// <summary>
        /// Set by the continuation and cleared by UpdateGraphs, so each completed read adds exactly
        /// one graph point.
        /// </summary>
        protected bool m_queueChanged = true;
        public Home()
        {
            InitializeComponent();

            // Captured here on the UI thread so the continuation in readQueueData can safely touch
            // controls.
            m_uiTaskScheduler = TaskScheduler.FromCurrentSynchronizationContext();

            m_queue = new QueueManager(QueueConnectionString);

            m_queueGraph.SetValues(s_queueCountValues);
            m_pubsizeGraph.SetValues(s_pubSizeValues);
            InitializeUpdates(m_application.QueueInterval, (object d, EventArgs e) => 
            {
                readQueueData();
            });

            // Keeps the foreground colour set in XAML so labels can return to it after being shown
            // in red.
            m_textBrush = (SolidColorBrush)m_sentRunningStatus.Foreground;
            m_textErrorBrush = new SolidColorBrush(Colors.Red);

            
            OrderIdx = 0;
        }

        protected void readQueueData()
        {
            // Incremented before the running check, so skipped ticks still count toward the next
            // status read.
            m_updateCounter++;
            // Skips this tick while the previous read's status is Running, so only that case
            // avoids overlapping reads.
            if (m_updateTask != null && m_updateTask.Status == TaskStatus.Running)
            {
                return;
            }

            m_updateTask = new Task(() =>
            {
                var inPublishing = m_queue.GetInPublishingRequests("Sentinel");

                m_queueCount = m_queue.GetWaitingRequestsCount("Sentinel");
                // Example: a heartbeat of 10 and an m_period of 2000 give 10*1000/2000 = 5 in
                // integer arithmetic, so statuses are re-read on the sixth call after a reset, or
                // at once if either status is null.
                int statusRate = m_sentServiceManager.HeartBeatInterval;
                if (m_pubServiceStatus == null
                    || m_sentServiceStatus == null
                    || m_updateCounter > ((statusRate*1000)/m_period))
                {
                    // read status not on every query.
                    m_pubServiceStatus = m_queue.Status;
                    m_sentServiceStatus = m_sentServiceManager.Status;
                    m_updateCounter = 0;
                }
 
                // When the in-publishing read is null, the count stays at the waiting count and
                // the size keeps its old value.
                if (inPublishing != null)
                {
                    m_queueCount += inPublishing.Count;
                    m_publishingSizeMB = 0;
                    foreach (var kvp in inPublishing)
                    {
                        try
                        {
                            // Example: a 5,242,880-byte file adds 5.0 MB. A file that cannot be
                            // read is logged and skipped, so the total covers only the readable
                            // files.
                            FileInfo fi = new FileInfo(kvp.Value.Source);
                            m_publishingSizeMB += (fi.Length/(1024*1024.0));
                        }
                        catch (Exception ex)
                        { 
                            Console.WriteLine("{0}:{1}{2}",
                                Properties.Resources.Exception_occurs,
                                Environment.NewLine,
                                ex.Message);
                        }
                    }
                }

            });
            // Chained before the task starts: the continuation waits for the task to
            // finish, then runs on the UI scheduler captured in the constructor.
            m_updateTask.ContinueWith((Task t) => 
            {
                // Clearing both statuses makes UpdateGraphs show them as not available in red, and
                // the null values force a fresh status read on the next tick.
                if (t.IsFaulted)
                {
                    Console.WriteLine("{0}:{1}{2}",
                        Properties.Resources.Exception_occurs,
                        Environment.NewLine,
                        t.Exception.GetBaseException().Message);
                    m_pubServiceStatus = null;
                    m_sentServiceStatus = null;
                }
                // Update Queue.
                m_queueChanged = true;
                // Runs even after a fault, so the graphs still get a point built from whatever the
                // count and size fields hold.
                UpdateGraphs();

            }, CancellationToken.None, TaskContinuationOptions.None, m_uiTaskScheduler);
            // Started only after the continuation is attached.
            m_updateTask.Start();
        }

        /// <summary>
        /// Updates the status values.
        /// </summary>
        protected void UpdateGraphs()
        {
            // With no new read since the last call, nothing is redrawn and no duplicate point is
            // added.
            if (!m_queueChanged)
            {
                return;
            }

            if (m_sentServiceStatus != null)
            {
                if (m_sentServiceStatus.IsAlive)
                {
                    // Running
                    m_sentRunningStatus.Foreground = m_textBrush;
                    m_sentRunningStatus.Text = PubSentinelUI.Properties.Resources.Home_Alive;
                    m_sentRunningSince.Foreground = m_textBrush;
                    // A missing RunningSince or DateTime.MinValue is shown as not available; any
                    // other value is shown as a relative time.
                    m_sentRunningSince.Text =
                        m_sentServiceStatus.RunningSince.HasValue
                        && m_sentServiceStatus.RunningSince != DateTime.MinValue
                        ? m_sentServiceStatus.RunningSince.Value.ToRelativeTimeString()
                        : string.Format(PubSentinelUI.Properties.Resources.Home_not_available);
                }
                else
                {
                    // Not Running
                    m_sentRunningStatus.Foreground = m_textErrorBrush;
                    m_sentRunningStatus.Text = Properties.Resources.Home_service_not_available;
                    m_sentRunningSince.Foreground = m_textErrorBrush;
                    m_sentRunningSince.Text = Properties.Resources.Home_not_available;
                }

                var reqNo = m_sentServiceStatus.PublishedCount;
                var sucessNo = m_sentServiceStatus.PublishedSuccessCount;

                m_sentCount.Foreground = m_textBrush;
                m_sentCount.Text = m_sentServiceStatus.SentinelCount.ToString();
                m_sentRequestsCount.Foreground = m_textBrush;
                m_sentRequestsCount.Text = m_sentServiceStatus.PublishedCount.ToString();
                m_sentSuccessCount.Foreground = m_textBrush;
                // Example: 1500 successes out of 2000 requests gives "1,500 (75%)" under a culture
                // with comma grouping; with zero requests the ratio argument is the integer 0,
                // shown as "0%".
                m_sentSuccessCount.Text = string.Format("{0:,0} ({1:0.##%})",
                    m_sentServiceStatus.PublishedSuccessCount,
                    (reqNo != 0) ? (double)sucessNo / (double)reqNo : reqNo);
                m_sentAvgTime.Foreground = m_textBrush;
                m_sentAvgTime.Text = m_sentServiceStatus.PublishedAverageTime;
                m_sentAvgCompression.Foreground = m_textBrush;
                // The ratio is shown with no decimals, so 42.6 becomes "43%".
                m_sentAvgCompression.Text = string.Format("{0:0}%", m_sentServiceStatus.AvgCompressionRatio);
            }
            else
            {
                // With no sentinel status, every sentinel label reads not available in red.
                m_sentRunningStatus.Foreground = m_textErrorBrush;
                m_sentRunningStatus.Text = Properties.Resources.Home_not_available;
                m_sentRunningSince.Foreground = m_textErrorBrush;
                m_sentRunningSince.Text = Properties.Resources.Home_not_available;
                m_sentCount.Foreground = m_textErrorBrush;
                m_sentCount.Text = Properties.Resources.Home_not_available;
                m_sentRequestsCount.Foreground = m_textErrorBrush;
                m_sentRequestsCount.Text = Properties.Resources.Home_not_available;
                m_sentSuccessCount.Foreground = m_textErrorBrush;
                m_sentSuccessCount.Text = Properties.Resources.Home_not_available;
                m_sentAvgTime.Foreground = m_textErrorBrush;
                m_sentAvgTime.Text = Properties.Resources.Home_not_available;
                m_sentAvgCompression.Foreground = m_textErrorBrush;
                m_sentAvgCompression.Text = Properties.Resources.Home_not_available;
            }

            if (m_pubServiceStatus != null)
            {
                if (m_pubServiceStatus.IsAlive)
                {
                    // Running
                    m_runningStatus.Foreground = m_textBrush;
                    m_runningStatus.Text = Properties.Resources.Home_Alive;
                    m_runningSince.Foreground = m_textBrush;
                    m_runningSince.Text =
                        m_pubServiceStatus.RunningSince.HasValue
                        && m_pubServiceStatus.RunningSince != DateTime.MinValue
                        ? m_pubServiceStatus.RunningSince.Value.ToRelativeTimeString()
                        : string.Format(Properties.Resources.Home_not_available);
                }
                else
                {
                    // Not Running
                    m_runningStatus.Foreground = m_textErrorBrush;
                    m_runningStatus.Text = Properties.Resources.Home_service_not_available;
                    m_runningSince.Foreground = m_textErrorBrush;
                    m_runningSince.Text = Properties.Resources.Home_not_available;
                }

                // Success rate, average time and compression arrive from the publisher status
                // already as strings and are shown unchanged.
                m_concurrentPubCount.Foreground = m_textBrush;
                m_concurrentPubCount.Text = m_pubServiceStatus.ConcurrentPublishing.ToString();
                m_pubRequestsCount.Foreground = m_textBrush;
                m_pubRequestsCount.Text = m_pubServiceStatus.PublishingCount.ToString();
                m_pubSuccessCount.Foreground = m_textBrush;
                m_pubSuccessCount.Text = m_pubServiceStatus.SuccessRate;           
                m_pubAvgTime.Foreground = m_textBrush;
                m_pubAvgTime.Text = m_pubServiceStatus.AveragePublishingTime;
                m_pubAvgCompression.Foreground = m_textBrush;
                m_pubAvgCompression.Text = m_pubServiceStatus.AverageCompressionRate;
            }
            else
            {
                // With no publisher status, every publisher label reads not available in red.
                m_runningStatus.Foreground = m_textErrorBrush;
                m_runningStatus.Text = Properties.Resources.Home_not_available;
                m_runningSince.Foreground = m_textErrorBrush;
                m_runningSince.Text = Properties.Resources.Home_not_available;
                m_concurrentPubCount.Foreground = m_textErrorBrush;
                m_concurrentPubCount.Text = Properties.Resources.Home_not_available;
                m_pubRequestsCount.Foreground = m_textErrorBrush;
                m_pubRequestsCount.Text = Properties.Resources.Home_not_available;
                m_pubSuccessCount.Foreground = m_textErrorBrush;
                m_pubSuccessCount.Text = Properties.Resources.Home_not_available;
                m_pubAvgTime.Foreground = m_textErrorBrush;
                m_pubAvgTime.Text = Properties.Resources.Home_not_available;
                m_pubAvgCompression.Foreground = m_textErrorBrush;
                m_pubAvgCompression.Text = Properties.Resources.Home_not_available;
            }

            // One point per completed read, taken from the size and count fields the background
            // task filled.
            m_pubsizeGraph.AddValue(m_publishingSizeMB);
            m_queueGraph.AddValue(m_queueCount);

            m_queueChanged = false;
        }

        private void UpdateRefreshButton()
        {
            // Running comes from the base page: while polling, the button offers Pause in the
            // normal style; while paused, it offers Start in the pressed style.
            if (Running)
            {
                // The style is changed only when the base page has supplied one; otherwise only
                // the caption changes.
                if (m_buttonNormaltyle != null)
                {
                    m_pauseStartUpdates.Style = m_buttonNormaltyle;
                }
                m_pauseStartUpdates.Content = Properties.Resources.Pause_Updates;
            }
            else
            {
                if (m_buttonPressedStyle != null)
                {
                    m_pauseStartUpdates.Style = m_buttonPressedStyle;
                }
                m_pauseStartUpdates.Content = Properties.Resources.Start_Updates;
            }
        }

        /// <summary>
        /// Toggles polling first, so UpdateRefreshButton sees the new Running state.
        /// </summary>
        private void pause_Click(object sender, RoutedEventArgs e)
        {
            if (Running)
            {
                PauseUpdates();
            }
            else
            {
                StartUpdates();
            }
            UpdateRefreshButton();
        }

        /// <summary>
        /// Leaving the page resets the base page's update machinery.
        /// </summary>
        protected void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            ResetUpdates();
        }
    }
}
