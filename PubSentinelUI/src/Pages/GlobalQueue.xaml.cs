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
    /// Interaction logic for GlobalQueue.xaml
    /// </summary>
    public partial class GlobalQueue : QueueUIPage
    {
        #region Contructors and Destructors
        public GlobalQueue()
        {
            InitializeComponent();

            // The in-progress and waiting panels are handed to the base page, which fills them and
            // keeps m_inProgressPubJobs and m_queueCount up to date.
            InitializeQueueInfrastructure(m_inProgressPanel, m_queuePanel);

            // The headers start invisible; their text is only filled in by OnUpdateResultComplete.
            m_inProgressHeader.Opacity = 0;
            m_waitingHeader.Opacity = 0;

            // Syncs the button label and style with the ShowDetails value the page starts with.
            UpdateDetailsButton();
        }
        #endregion

        #region BasePage Abstract Methods

        protected override void OnUpdateResultComplete()
        {
            m_inProgressHeader.Text = string.Format("{0} {1}", m_inProgressPubJobs.Count, PubSentinelUI.Properties.Resources.Publishing_in_progress);

            // Update the waiting header label information
            m_waitingHeader.Text = string.Format("{0} {1}", m_queueCount, PubSentinelUI.Properties.Resources.Requests_waiting_in_queue);
        }

        /// <summary>
        /// The flag is ignored and the button is rebuilt from Running, so the label also follows
        /// pauses that the base page starts itself.
        /// </summary>
        protected override void OnRefreshPaused(bool flag)
        {
            UpdateRefreshButton();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Callback when the user presses the pause button at the global queue level
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pause_Click(object sender, RoutedEventArgs e)
        {
            if (Running)
            {
                // We are in a refreshing state so take us out of it
                PauseUpdates();
            }
            else
            {
                // We are NOT in a refreshing state so take us to it and show the proper button action
                StartUpdates();
            }

            // The button is refreshed from Running after the toggle instead of being set in each
            // branch, so it matches the real state.
            UpdateRefreshButton();
        }

        /// <summary>
        /// Utility method to sync the refresh button style
        /// </summary>
        private void UpdateRefreshButton()
        {
            // Take the toggle the state of the "Pause" button
            if (Running)
            {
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

            // Updates are paused during the toggle so the lists are not redrawn by a refresh while
            // they are rebuilt with the new detail level.
            ShowDetails = !ShowDetails;
            UpdateDetailsButton();

            // Refresh both lists
            RefreshInProgressList();
            RefreshWaitingList();

            // Make sure the monitoring is running again
            if (!Running)
            {
                StartUpdates();
            }
        }

        /// <summary>
        /// Callback to clear the entire queue
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void clearQueue_Click(object sender, RoutedEventArgs e)
        {
            // The message is run through string.Format with no arguments, so any braces in the
            // resource text must be valid format syntax.
            if (MessageBox.Show(string.Format(PubSentinelUI.Properties.Resources.GlobalQueue_Are_you_sure_to_clear_publishing_queue, new object[0]), PubSentinelUI.Properties.Resources.Confirmation_Required_caption, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // -1 is passed as the job id; JobQueue passes a specific job's id to the same
                // call.
                ClearQueue(-1);
            }
        }
        #endregion
    }
}
