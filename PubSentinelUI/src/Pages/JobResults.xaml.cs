/*
 * Shows the publishing results of the current sentinel job, choosing the first known job when none
 * is set, and lets the user filter them, inspect one and republish it. The base page builds and
 * refreshes the result widgets and calls back through OnItemSelected, OnUpdatePreview,
 * OnUpdateResultComplete and OnClearResult to keep the header, counters, detail views and action
 * buttons in step. Each handler that changes the filter or clears results pauses the updates
 * around the change and restarts them only if they had been running.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using PubSentinelUI.Helpers;
using PubSentinelUI.Properties;

namespace PubSentinelUI.Pages
{
    /// <summary>
    /// Interaction logic for JobResults.xaml
    /// </summary>
    public partial class JobResults : ResultsUIPage
    {
        public JobResults()
        {
            InitializeComponent();
            InitializeResultInfrastructure(m_resultsPanel);
            // When no job is selected yet, the first entry of AllSentinelJobs is taken, so the
            // page opens on some job whenever one exists; with none the header says so and no job
            // is set.
            if (m_application.CurrentSentinelJob == null)
                m_application.CurrentSentinelJob = AllSentinelJobs.Values.FirstOrDefault();
            if (m_application.CurrentSentinelJob != null)
            {
                m_HeaderText.Text = String.Format("'{0}' {1}", CurrentSentinelJob.JobName, Properties.Resources.Results);
                SetSentinelJob(CurrentSentinelJob.JobId);
            }
            else
                m_HeaderText.Text = Properties.Resources.No_Sentinel_Jobs_available;
            // Details / Xml managment
            m_detailsBt.Style = m_level3SelectedStyle;
            m_xmlBt.Style = m_level3NormalStyle;
            m_xmlTextBox.Visibility = Visibility.Collapsed;
            m_textTextBox.Visibility = Visibility.Visible;
            // Success / Failure managment
            m_allBt.Style = m_level3SelectedStyle;
            m_successBt.Style = m_level3NormalStyle;
            m_failedBt.Style = m_level3NormalStyle;
            SetResultFilter(ResultFilter.All);
            OrderIdx = 31;
        }

        private void queue_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.GoQueuePerJobCommand.Execute(null, null);
        }

        private void edit_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.GoJobEditCommand.Execute(null, null);
        }

        private void pause_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the update state; the button text names the action it will perform next, so
            // while paused it offers to start updates. A style is applied only when that style is
            // available.
            if (Running)
            {
                PauseUpdates();
                if (m_buttonPressedStyle != null)
                    m_pauseStartUpdates.Style = m_buttonPressedStyle;
                m_pauseStartUpdates.Content = Properties.Resources.Start_Updates;
            }
            else
            {
                StartUpdates();
                if (m_buttonNormaltyle != null)
                    m_pauseStartUpdates.Style = m_buttonNormaltyle;
                m_pauseStartUpdates.Content = Properties.Resources.Pause_Updates;
            }
        }

        private void Republish_Click(object sender, RoutedEventArgs e)
        {
            // The action buttons stay disabled after republishing until OnItemSelected enables
            // them again for a selected item.
            m_republishItem.IsEnabled = false;
            m_detailsBt.IsEnabled = false;
            m_xmlBt.IsEnabled = false;
            PublishSelected();
        }

        protected override void OnItemSelected(PublishingResultWidget selectedItem)
        {
            // A null selection leaves the current detail views and button states unchanged.
            if (selectedItem == null)
                return;
            m_republishItem.IsEnabled = true;
            m_detailsBt.IsEnabled = true;
            m_xmlBt.IsEnabled = true;
            // Both the raw XML and the formatted document are filled on every selection, so
            // Details_Click and Xml_Click only need to switch visibility.
            m_xmlTextBox.Text = selectedItem.ResultRawXml;
            m_xmlTextBox.IsReadOnly = true;
            m_textTextBox.Document = selectedItem.ResultDocument;
            m_textTextBox.IsReadOnly = true;
            m_republishItem.IsEnabled = true;
            m_detailsBt.IsEnabled = true;
            m_xmlBt.IsEnabled = true;

            // The newly assigned document has its own page width, so it is resized to the text box
            // here rather than waiting for a size change.
            UpdateResultDocumentWidth();
        }

        protected override void OnUpdatePreview()
        {
            // The count is appended only when positive: with 3 successes the button reads the
            // success label followed by " (3)", and with 0 it shows the bare label.
            m_successBt.Content = m_successResultCounter > 0 ? String.Format("{0} ({1})", Properties.Resources.AllResults_success, m_successResultCounter) : String.Format("{0}", Properties.Resources.AllResults_success);
            m_failedBt.Content = m_failedResultCounter > 0 ? String.Format("{0} ({1})", Properties.Resources.AllResults_failures, m_failedResultCounter) : String.Format("{0}", Properties.Resources.AllResults_failures);
        }

        protected override void OnUpdateResultComplete(int counter)
        {
            // With zero results the header reads "0" plus the results label, and the actions are
            // disabled since no result is there to act on.
            if (counter == 0)
            {
                m_headerInfo.Text = String.Format("{0} {1}", counter, Properties.Resources.Results);
                m_republishItem.IsEnabled = false;
                m_detailsBt.IsEnabled = false;
                m_xmlBt.IsEnabled = false;
            }
            else
                m_headerInfo.Text = String.Format("{0} {1} {2}", Properties.Resources.Showing_latest, counter, Properties.Resources.Results);
        }

        protected override void OnClearResult()
        {
            m_headerInfo.Text = string.Empty;
            m_xmlTextBox.Text = string.Empty;
            // Clears the blocks of the existing document, which assumes one is assigned.
            m_textTextBox.Document.Blocks.Clear();
            m_republishItem.IsEnabled = false;
            m_detailsBt.IsEnabled = false;
            m_xmlBt.IsEnabled = false;
        }

        private void Details_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_detailsBt.Style = m_level3SelectedStyle;
            m_xmlBt.Style = m_level3NormalStyle;
            m_xmlTextBox.Visibility = Visibility.Collapsed;
            m_textTextBox.Visibility = Visibility.Visible;
        }

        private void Xml_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_detailsBt.Style = m_level3NormalStyle;
            m_xmlBt.Style = m_level3SelectedStyle;
            m_xmlTextBox.Visibility = Visibility.Visible;
            m_textTextBox.Visibility = Visibility.Collapsed;
        }

        private void showAllResult_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var prevState = false;
            // Updates are halted while the filter changes and resumed only if they were running
            // before, so a page the user paused stays paused.
            if (Running)
            {
                PauseUpdates();
                prevState = true;
            }
            m_allBt.Style = m_level3SelectedStyle;
            m_successBt.Style = m_level3NormalStyle;
            m_failedBt.Style = m_level3NormalStyle;
            SetResultFilter(ResultFilter.All);
            if (prevState)
                StartUpdates();
        }

        private void showSuccessResult_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var prevState = false;
            if (Running)
            {
                PauseUpdates();
                prevState = true;
            }
            m_allBt.Style = m_level3NormalStyle;
            m_successBt.Style = m_level3SelectedStyle;
            m_failedBt.Style = m_level3NormalStyle;
            SetResultFilter(ResultFilter.Succesful);
            if (prevState)
                StartUpdates();
        }

        private void showFailedResult_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var prevState = false;
            if (Running)
            {
                PauseUpdates();
                prevState = true;
            }
            m_allBt.Style = m_level3NormalStyle;
            m_successBt.Style = m_level3NormalStyle;
            m_failedBt.Style = m_level3SelectedStyle;
            SetResultFilter(ResultFilter.Failed);
            if (prevState)
                StartUpdates();
        }

        private void m_textTextBox_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateResultDocumentWidth();
        }

        private void UpdateResultDocumentWidth()
        {
            // Keeps the document 25 units narrower than the box so its text wraps inside the
            // visible area, e.g. a box 400 wide gives a page width of 375; widths of 25 or less
            // are ignored so the page width never drops to zero or below.
            if (m_textTextBox.ActualWidth > 25 && m_textTextBox.Document != null)
                m_textTextBox.Document.PageWidth = m_textTextBox.ActualWidth - 25;
        }

        private void clearResults_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is cleared unless the user answers Yes; the same pause and resume pattern as
            // the filter handlers wraps the clear.
            var result = MessageBox.Show(String.Format("{0}", "The results will no longer appear in the list. Do you wish to proceed?"), Properties.Resources.Confirmation_Required_caption, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
            {
                var prevState = false;
                if (Running)
                {
                    PauseUpdates();
                    prevState = true;
                }
                // Clears only when a current job exists; the button stays active even when the
                // header reports that no jobs are available.
                if (m_application.CurrentSentinelJob != null)
                    ClearResults(m_application.CurrentSentinelJob.JobId);
                if (prevState)
                    StartUpdates();
            }
        }
    }
}
