/*
 * Edits a job's basic settings on a WPF page whose DataContext is the BasicSettings object passed
 * in. It covers source and destination folders picked with a folder dialog, a priority from the
 * PriorityValue enum, and a monitoring mode. A ScanInterval of 0 means automatic monitoring and
 * hides the timed panel. Any other value means timed mode, marked by swapping the enabled and
 * disabled button styles. Folder validation rules start enabled only in update mode, and the
 * Loaded handler switches them on in every case.
 */
using System;

using System.Windows.Controls;
using PubSentinelUI.Helpers;

using PubSentinelUI.Wizards;
using Forms = System.Windows.Forms;

using pellenix.publisher.sentinel.system;

using Path = System.IO.Path;

namespace PubSentinelUI.Pages
{
    public partial class JobBasic : SentinelUIPage
    {
        #region Fields

        /// <summary>
        /// Styles marking which of the two monitoring buttons is selected. They are set in the
        /// constructor and swapped by ApplySettingsToUI and the monitor click handlers.
        /// </summary>
        private System.Windows.Style m_buttonEnabledStyle;
        private System.Windows.Style m_buttonDisabledStyle;

        #endregion

        #region Properties

        private BasicSettings m_pageSettings = new BasicSettings();
        public BasicSettings PageSettings
        {
            get
            {
                return m_pageSettings;
            }

            set
            {
                m_pageSettings = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The given settings replace the default instance and become the DataContext, so bindings
        /// and the click handlers change the same object.
        /// </summary>
        public JobBasic(BasicSettings pageSettings, bool isUpdate, IHelpControl helpControl)
            :
            base(helpControl)
        {
            InitializeComponent();

            m_pageSettings = pageSettings;
            DataContext = m_pageSettings;
            // Both styles must be loaded before ApplySettingsToUI, which assigns them.
            // FindResource throws if either key is missing.
            m_buttonEnabledStyle = (System.Windows.Style)FindResource("SentinelButton");
            m_buttonDisabledStyle = (System.Windows.Style)FindResource("SentinelButtonDisabled");
            priorityCombobox.ItemsSource = Enum.GetValues(typeof(PriorityValue));
            ApplySettingsToUI(m_pageSettings);
            UpdateValidationRules(isUpdate);
        }

        private void ApplySettingsToUI(BasicSettings pageSettings)
        {
            // For example, a ScanInterval of 0 highlights the automatic button and hides the timed
            // panel, while a value of 5 highlights the timed button and shows the panel.
            if (pageSettings.ScanInterval == 0)
            {
                monitorAutomaticBtn.Style = m_buttonEnabledStyle;
                monitorTimedBtn.Style = m_buttonDisabledStyle;
                monitorTimedPanel.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                monitorAutomaticBtn.Style = m_buttonDisabledStyle;
                monitorTimedBtn.Style = m_buttonEnabledStyle;
                monitorTimedPanel.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private void UpdateValidationRules(bool isUpdate)
        {
            // In update mode the folder boxes are validated from construction; otherwise
            // validation waits until the page has loaded.
            srcFolderTxtBoxValidationRule.IsEnabled = isUpdate;
            destFolderTxtBoxValidationRule.IsEnabled = isUpdate;
        }
        #endregion

        #region Event Handlers
        #endregion

        #region Methods

        private void SourceFolderBtnClick(object sender, System.Windows.RoutedEventArgs routedEventArgs)
        {
            var folderDlg = new Forms.FolderBrowserDialog
            {
                RootFolder = System.Environment.SpecialFolder.Desktop,
                SelectedPath = srcFolderTxtBox.Text,
                Description = PubSentinelUI.Properties.Resources.JobBasic_Select_Source_Folder_caption,
                ShowNewFolderButton = true,
            };

            Forms.DialogResult result = folderDlg.ShowDialog();
            if (result == Forms.DialogResult.OK)
            {
                // The text box, the settings object and the binding source are all set, so they
                // agree even if the binding alone would not have written the value back.
                srcFolderTxtBox.Text = folderDlg.SelectedPath;
                m_pageSettings.InputFolder = folderDlg.SelectedPath;
                // Pushing the text through the binding runs the folder validation rule on the new
                // path.
                srcFolderTxtBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            }
        }

        private void DstFolderBtnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            var folderDlg = new Forms.FolderBrowserDialog
            {
                RootFolder = System.Environment.SpecialFolder.Desktop,
                SelectedPath = string.IsNullOrEmpty(dstFolderTxtBox.Text) ? srcFolderTxtBox.Text : dstFolderTxtBox.Text,
                Description = PubSentinelUI.Properties.Resources.JobBasic_Select_Destination_Folder_caption,
                ShowNewFolderButton = true,
            };

            Forms.DialogResult result = folderDlg.ShowDialog();
            if (result == Forms.DialogResult.OK)
            {
                dstFolderTxtBox.Text = folderDlg.SelectedPath;
                m_pageSettings.OutputFolder = folderDlg.SelectedPath;               
                dstFolderTxtBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            }
        }

        private void MonitorAutomaticBtnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            var btn = sender as Button;

            if (btn != null)
            {
                btn.Style = m_buttonEnabledStyle;
                monitorTimedBtn.Style = m_buttonDisabledStyle;

                // Setting the interval to 0 is what marks automatic mode, both here and when
                // ApplySettingsToUI later reads the settings.
                m_pageSettings.ScanInterval = 0;
                monitorTimedPanel.Visibility = System.Windows.Visibility.Hidden;
             }
        }

        private void MonitorTimedBtnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            var btn = sender as Button;

            if (btn != null)
            {
                btn.Style = m_buttonEnabledStyle;
                monitorAutomaticBtn.Style = m_buttonDisabledStyle;

                monitorTimedPanel.Visibility = System.Windows.Visibility.Visible;

                // Don't interfere with settings already set.
                if (m_pageSettings.ScanInterval == 0)
                {
                    timedMonitorBox.Value = 1;
                }
            }
        }
        #endregion

        private void jobBasicPage_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Enable the validation rules. We do it here because we may not be in "isUpdate" mode
            // when the page is constructed.
            UpdateValidationRules(true);
        }
    }
}
