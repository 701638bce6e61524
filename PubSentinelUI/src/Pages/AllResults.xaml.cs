using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PubSentinelUI.Pages
{
    /// <summary>
    /// Interaction logic for AllResults.xaml
    /// </summary>
    public partial class AllResults : ResultsUIPage
    {
        #region Construction and Destruction
        /// <summary>
        /// Standard constructor
        /// </summary>
        public AllResults()
        {
            // InitializeComponent must run first so the named controls exist before the base
            // infrastructure and styles are applied to them.
            InitializeComponent();

            // Hands the results panel to the base page, which fills it with result widgets and
            // keeps the success and failure counters used by OnUpdatePreview.
            InitializeResultInfrastructure(m_resultsPanel);

            // Make sure the display is cleared of any prior information
            m_detailsBt.Style = m_level3SelectedStyle;
            m_xmlBt.Style = m_level3NormalStyle;
            m_xmlTextBox.Visibility = Visibility.Collapsed;
            m_textTextBox.Visibility = Visibility.Visible;

            // Clear and reset the filter selection
            m_allBt.Style = m_level3SelectedStyle;
            m_successBt.Style = m_level3NormalStyle;
            m_failedBt.Style = m_level3NormalStyle;
            // Starts on the "All" filter so the selected link style and the active filter agree
            // from the first update.
            SetResultFilter(ResultFilter.All);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Callback handler when the hosting engine selects a Widget to be shown on this page
        /// </summary>
        /// <param name="selectedItem">The widget to be displayed</param>
        protected override void OnItemSelected(PublishingResultWidget selectedItem)
        {
            // A null selection leaves the current details, XML and button states as they are.
            if (selectedItem == null)
            {
                return;
            }

            m_republishItem.IsEnabled = true;

            // Only show the detailed if they are available
            m_detailsBt.IsEnabled = true;
            m_xmlBt.IsEnabled = true;

            // Update the XML and Details to match the selected item
            m_xmlTextBox.Text = selectedItem.ResultRawXml;
            m_xmlTextBox.IsReadOnly = true;

            m_textTextBox.Document = selectedItem.ResultDocument;
            m_textTextBox.IsReadOnly = true;

            // The new document keeps its own PageWidth, so it is resized here to fit the current
            // box width.
            UpdateResultDocumentWidth();
        }
        #endregion

        #region BasePage Methods

        /// <summary>
        /// Callback from the hosting engine after it has updated the list of jobs
        /// </summary>
        protected override void OnUpdatePreview()
        {
            // The count is shown only when it is above zero. For example, 3 successes display as
            // "Successful (3)" and 0 as "Successful".
            m_successBt.Content = (m_successResultCounter > 0) ? string.Format("{0} ({1})", PubSentinelUI.Properties.Resources.AllResults_success, m_successResultCounter) : string.Format("{0}", PubSentinelUI.Properties.Resources.AllResults_success);

            m_failedBt.Content = (m_failedResultCounter > 0) ? string.Format("{0} ({1})", PubSentinelUI.Properties.Resources.AllResults_failures, m_failedResultCounter) : string.Format("{0}", PubSentinelUI.Properties.Resources.AllResults_failures);
        }

        /// <summary>
        /// Callback from the hosting engine after it has updated the list of Publishing results this page
        /// is allowed to show.
        /// </summary>
        /// <param name="counter">The total number of results for this page</param>
        protected override void OnUpdateResultComplete(int counter)
        {
            // With no results there is nothing to republish or inspect, so the action buttons are
            // disabled along with showing the zero count.
            if (counter == 0)
            {
                m_headerInfo.Text = string.Format("{0} {1}", counter, PubSentinelUI.Properties.Resources.Results);
                m_republishItem.IsEnabled = false;
                m_detailsBt.IsEnabled = false;
                m_xmlBt.IsEnabled = false;
            }
            else
            {
                m_headerInfo.Text = string.Format("{0} {1} {2}", PubSentinelUI.Properties.Resources.Showing_latest, counter, PubSentinelUI.Properties.Resources.Results);
            }
        }

        /// <summary>
        /// Callback from the hosting engine after it has cleared the existing list of Publishing results 
        /// for this page
        /// </summary>
        protected override void OnClearResult()
        {
            m_headerInfo.Text = string.Empty;

            m_xmlTextBox.Text = string.Empty;
            // Clears the blocks of the document already in the box; a later selection replaces the
            // whole document.
            m_textTextBox.Document.Blocks.Clear();

            m_republishItem.IsEnabled = false;
            m_detailsBt.IsEnabled = false;
            m_xmlBt.IsEnabled = false;
        }
        #endregion

        #region Xaml Event Handlers

        private void pause_Click(object sender, RoutedEventArgs e)
        {
            // Running decides both the action and the button label. The label names the next
            // action, so a paused page shows "Start Updates".
            if (Running)
            {
                PauseUpdates();

                if (m_buttonPressedStyle != null)
                {
                    m_pauseStartUpdates.Style = m_buttonPressedStyle;
                }

                m_pauseStartUpdates.Content = Properties.Resources.Start_Updates;
            }
            else
            {
                StartUpdates();

                if (m_buttonNormaltyle != null)
                {
                    m_pauseStartUpdates.Style = m_buttonNormaltyle;
                }

                m_pauseStartUpdates.Content = Properties.Resources.Pause_Updates;
            }
        }

        private void Republish_Click(object sender, RoutedEventArgs e)
        {
            // Republish is disabled after one press so the same item is not queued twice until
            // another item is selected.
            m_republishItem.IsEnabled = false;
            m_detailsBt.IsEnabled = true;
            m_xmlBt.IsEnabled = true;

            // Call the Hosting engine to move the selected item to top of the queue
            PublishSelected();
        }

        private void Details_Click(object sender, MouseButtonEventArgs e)
        {
            m_detailsBt.Style = m_level3SelectedStyle;
            m_xmlBt.Style = m_level3NormalStyle;
            m_xmlTextBox.Visibility = Visibility.Collapsed;
            m_textTextBox.Visibility = Visibility.Visible;
        }

        private void Xml_Click(object sender, MouseButtonEventArgs e)
        {
            m_detailsBt.Style = m_level3NormalStyle;
            m_xmlBt.Style = m_level3SelectedStyle;
            m_xmlTextBox.Visibility = Visibility.Visible;
            m_textTextBox.Visibility = Visibility.Collapsed;
        }

        private void showAllResult_Click(object sender, MouseButtonEventArgs e)
        {
            // Remembers whether updates were running so the original state is restored after the
            // filter changes; a page that was already paused stays paused.
            bool stateRunning = false;

            // Make sure we do not get garbled information back
            if (Running)
            {
                PauseUpdates();
                stateRunning = true;
            }
            m_allBt.Style = m_level3SelectedStyle;
            m_successBt.Style = m_level3NormalStyle;
            m_failedBt.Style = m_level3NormalStyle;

            // The filter is changed while updates are paused so that a refresh in progress does
            // not mix results from the old and new filters.
            SetResultFilter(ResultFilter.All);

            if (stateRunning)
            {
                StartUpdates();
            }
        }

        private void showSuccessResult_Click(object sender, MouseButtonEventArgs e)
        {
            bool stateRunning = false;

            // Make sure we do not get garbled information back
            if (Running)
            {
                PauseUpdates();
                stateRunning = true;
            }
            m_allBt.Style = m_level3NormalStyle;
            m_successBt.Style = m_level3SelectedStyle;
            m_failedBt.Style = m_level3NormalStyle;

            SetResultFilter(ResultFilter.Succesful);

            if (stateRunning)
            {
                StartUpdates();
            }
        }

        private void showFailedResult_Click(object sender, MouseButtonEventArgs e)
        {
            bool stateRunning = false;

            // Make sure we do not get garbled information back
            if (Running)
            {
                PauseUpdates();
                stateRunning = true;
            }

            m_allBt.Style = m_level3NormalStyle;
            m_successBt.Style = m_level3NormalStyle;
            m_failedBt.Style = m_level3SelectedStyle;

            SetResultFilter(ResultFilter.Failed);

            if (stateRunning)
            {
                StartUpdates();
            }
        }

        private void m_textTextBox_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateResultDocumentWidth();
        }

        private void UpdateResultDocumentWidth()
        {
            // The document width is kept 25 units narrower than the box to leave room for the
            // scroll bar and border. For example, a width of 425 gives a page width of 400. At
            // widths of 25 or less the old width is kept so it never goes zero or negative.
            if (m_textTextBox.ActualWidth > 25 && m_textTextBox.Document != null)
            {
                m_textTextBox.Document.PageWidth = m_textTextBox.ActualWidth - 25;
            }
        }

        private void clearResults_Click(object sender, RoutedEventArgs e)
        {
            // The confirmation text is a literal here, while the caption comes from resources.
            if (MessageBox.Show(string.Format("{0}", "The results will no longer appear in the list. Do you wish to proceed?"), PubSentinelUI.Properties.Resources.Confirmation_Required_caption, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                bool stateRunning = false;

                // Make sure we do not get garbled information back
                if (Running)
                {
                    PauseUpdates();
                    stateRunning = true;
                }

                // Call the hosting engine to clear the result widgets collection
                ClearResults(-1);

                if (stateRunning)
                {
                    StartUpdates();
                }
            }
        }
        #endregion
    }
}
