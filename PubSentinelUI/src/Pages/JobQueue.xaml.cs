using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;

using PubSentinelUI.Helpers;

using PellenixPublisher = pellenix.publisher.system;
using EvCon = System.Configuration.ExeConfigurationFileMap;
using PubQueue = PubServiceQueue.PublishingPriorityQueue;

namespace PubSentinelUI.Pages
{
    /// <summary>
    /// Interaction logic for JobQueue.xaml
    /// </summary>
    public partial class JobQueue : QueueUIPage
    {
        #region Contructors and Destructors
        /// <summary>
        /// The base infrastructure must be set up before SetSentinelJob is called, since that
        /// selects which job's lists fill these panels.
        /// </summary>
        public JobQueue()
        {
            InitializeComponent();

            InitializeQueueInfrastructure(m_inProgressPanel, m_queuePanel);

            // If we don't have a Job ID selected, then default to the first Sentinel Job
            if (m_application.CurrentSentinelJob == null)
            {
                // With no current job, the first entry of AllSentinelJobs is used. FirstOrDefault
                // gives null for an empty collection, which leads to the "no jobs" header.
                m_application.CurrentSentinelJob = AllSentinelJobs.Values.FirstOrDefault();
            }

            // If we have found a valid Sentinel Job, then set the header text and show it
            if (m_application.CurrentSentinelJob != null)
            {
                // Fill up the Header information with the selected Sentinel Job info
                m_HeaderText.Text = string.Format("'{0}' {1}", m_application.CurrentSentinelJob.JobName, PubSentinelUI.Properties.Resources.JobQueue_publishing_queue);

                // Make sure we show the right list
                SetSentinelJob(m_application.CurrentSentinelJob.JobId);
            }
            else
            {
                // No job is set here, so the lists stay as the base page left them.
                m_HeaderText.Text = PubSentinelUI.Properties.Resources.No_Sentinel_Jobs_available;
            }

            UpdateDetailsButton();

            // Clear the headers header until we "Pause" updates.
            m_inProgressHeader.Opacity = 0;
            m_waitingHeader.Opacity = 0;

            // OrderIdx is set last; 21 is kept as given.
            OrderIdx = 21;
        }
        #endregion

        #region BasePage Abstract Methods

        protected override void OnUpdateResultComplete()
        {
            m_inProgressHeader.Text = string.Format("{0} {1}", m_inProgressPubJobs.Count, PubSentinelUI.Properties.Resources.Publishing_in_progress);

            // Update the waiting header label information
            m_waitingHeader.Text = string.Format("{0} {1}", m_queueCount, PubSentinelUI.Properties.Resources.Requests_waiting_in_queue);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Call back to go to the Results page for the highlighted Job
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void results_Click(object sender, RoutedEventArgs e)
        {
            // Simulate the user pressing the "Results" button on the left
            MainWindow.GoResultPerJobCommand.Execute(null, null);
        }

        /// <summary>
        /// Callback when the user jumps to the "Edit" page for the Job being displayed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void edit_Click(object sender, RoutedEventArgs e)
        {
            // Simulate the user pressing the "Job" button on the left
            MainWindow.GoJobEditCommand.Execute(null, null);
        }

        /// <summary>
        /// Callback when the user presses the pause button at the job queue level
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pause_Click(object sender, RoutedEventArgs e)
        {
            // This page sets the button in each branch itself, unlike GlobalQueue, because it has
            // no OnRefreshPaused override to resync it.
            if (Running)
            {
                // We are in a refreshing state so take us out of it
                PauseUpdates();

                // Take the toggle the state of the "Pause" button
                if (m_buttonPressedStyle != null)
                {
                    m_pauseStartUpdates.Style = m_buttonPressedStyle;
                }
                m_pauseStartUpdates.Content = Properties.Resources.Start_Updates;
            }
            else
            {
                // We are NOT in a refreshing state so take us to it and show the proper button action
                StartUpdates();

                // Take the toggle the state of the "Start Updates" button
                if (m_buttonNormaltyle != null)
                {
                    m_pauseStartUpdates.Style = m_buttonNormaltyle;
                }
                m_pauseStartUpdates.Content = Properties.Resources.Pause_Updates;

            }
        }

        /// <summary>
        /// Utility method to sync the details button style
        /// </summary>
        private void UpdateDetailsButton()
        {
            if (ShowDetails)
            {
                m_showDetailsBtn.Content = PubSentinelUI.Properties.Resources.Hide_Details;

                if (m_buttonPressedStyle != null)
                {
                    m_showDetailsBtn.Style = m_buttonPressedStyle;
                }
            }
            else
            {
                m_showDetailsBtn.Content = PubSentinelUI.Properties.Resources.Show_Details;

                if (m_buttonNormaltyle != null)
                {
                    m_showDetailsBtn.Style = m_buttonNormaltyle;
                }
            }
        }

        /// <summary>
        /// Callback when the user changes the state of the "Details" button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void showDetails_Click(object sender, RoutedEventArgs e)
        {
            // Make sure we do not get garbled information back
            if (Running)
            {
                PauseUpdates();
            }

            ShowDetails = !ShowDetails;
            UpdateDetailsButton();

            // Refresh both lists
            RefreshInProgressList();
            RefreshWaitingList();

            // Make sure the monitoring is running again
            if (!Running)
            {
                // Updates always resume after the toggle, even if the page was paused before the
                // click.
                StartUpdates();
            }
        }

        /// <summary>
        /// Callback to clear the queue of the current Sentinel Job
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void clearQueue_Click(object sender, RoutedEventArgs e)
        {
            // Without a current job there is no id to clear and no name for the prompt, so the
            // handler returns quietly.
            if (m_application.CurrentSentinelJob == null)
            {
                return;
            }

            if (MessageBox.Show(string.Format("{0} <{1}>?", PubSentinelUI.Properties.Resources.JobQueue_clearQueue_Are_you_sure_to_clear_publishing_queue_for_the_sentinel, m_application.CurrentSentinelJob.JobName), PubSentinelUI.Properties.Resources.Confirmation_Required_caption, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // Only the current job's queue is cleared. The id is read through
                // CurrentSentinelJob, not m_application.CurrentSentinelJob, which the null check
                // above tested.
                ClearQueue(CurrentSentinelJob.JobId);
            }
        }
        #endregion
    }
}
