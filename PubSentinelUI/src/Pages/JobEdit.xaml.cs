/*
 * Drives the page that adds or edits a sentinel job. The constructor picks add or update mode from
 * whether the application already holds a current job, builds one JobSettings, and opens its basic
 * section in OptionFrame. The four navigation handlers share that JobSettings, so edits made on
 * any subpage persist while the user switches between them. A checksum of the settings, taken at
 * load and after each successful save, is compared with a fresh one to enable the Add/Save button
 * and to skip unchanged updates. Saving runs the checker dialog, writes the job through the
 * service manager and may restart it; Show fills the side help viewer from resource XAML.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Navigation;
using PubSentinelUI.Assets;
using PubSentinelUI.Helpers;
using PubSentinelUI.Properties;
using pellenix.publisher.sentinel.system;
using pellenix.publisher.service;
using System.Xml.Linq;
using System.Text;

namespace PubSentinelUI.Pages
{
    /// <summary>
    /// Interaction logic for JobEdit.xaml
    /// </summary>
    public partial class JobEdit : SentinelUIPage, IHelpControl
    {
        private JobSettings m_jobSetting;
        public JobSettings JobSettings
        {
            get { return m_jobSetting; }
            set { m_jobSetting = value; }
        }

        /// <summary>
        /// Checksum of the settings as last loaded or stored; any difference from a freshly
        /// computed checksum means unsaved changes.
        /// </summary>
        private long m_checkSum;

        /// <summary>
        /// Unselected and selected navigation styles; each click handler gives the selected style
        /// to exactly one of the four navigation items.
        /// </summary>
        private Style m_level3;
        private Style m_level3Selected;
        /// <summary>
        /// True when editing an existing job; every subpage receives it, and it decides between
        /// update and add in ApplyJobToDatabase.
        /// </summary>
        private bool m_isUpdate;
        public bool IsUpdate
        {
            get { return m_isUpdate; }
            set { m_isUpdate = value; }
        }

        private QueueManager m_queue;

        protected override IHelpControl HelpControl
        {
            get { return this; }
        }
        /// <summary>
        /// Injected into help documents' root tag in Show so XamlReader can resolve WPF element
        /// names.
        /// </summary>
        readonly XNamespace m_wpf = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        public JobEdit()
        {
            // The error count is shared across pages, so it is reset here; otherwise leftover
            // errors would keep CanExecute disabling Save.
            ValidationErrorsOnScreen = 0;
            InitializeComponent();

            // FindResource throws if a key is missing and needs the resources loaded by
            // InitializeComponent first.
            m_level3 = (Style)this.FindResource("Level3Navigation");
            m_level3Selected = (Style)this.FindResource("Level3NavigationSelected");

            m_queue = new QueueManager(QueueConnectionString);
            // No current job means add mode with empty settings; otherwise the settings are loaded
            // from the current job.
            if (m_application.CurrentSentinelJob == null)
            {
                pubActionBtn.Content = "Add";
                m_jobSetting = new JobSettings(m_queue);
                m_isUpdate = false;
            }
            else
            {
                m_isUpdate = true;
                pubActionBtn.Content = "Save";
                m_jobSetting = new JobSettings(m_queue, (SentinelJob)m_application.CurrentSentinelJob);
            }

            // At construction the job name rule is enabled only in update mode; the Loaded handler
            // later enables it in both modes.
            UpdateValidationRules(m_isUpdate);

            DataContext = m_jobSetting.BasicSettings;

            m_basicOptions.Style = m_level3Selected;
            OptionFrame.NavigationService.Navigate(new JobBasic(m_jobSetting.BasicSettings, m_isUpdate, this));

            // Baseline for UpdateSaveButtonState and ApplyJobToDatabase, taken after the settings
            // are fully built.
            m_checkSum = CalculateCheckSum(m_jobSetting);

            // Each settings change recomputes the checksum and enables the button only while it
            // differs from the baseline.
            m_jobSetting.PropertyChanged += UpdateSaveButton;


            OrderIdx = 11;
        }

        private void UpdateValidationRules(bool isUpdate)
        {
            jobNameValidationRule.IsEnabled = isUpdate;
        }

        #region Options handling
        /// <summary>
        /// Each navigation handler restyles all four items and navigates the frame to a new subpage
        /// bound to the matching settings section.
        /// </summary>
        private void basicOptionsBtn_Click(object sender, MouseButtonEventArgs e)
        {
            m_basicOptions.Style = m_level3Selected;
            m_advOptions.Style = m_level3;
            m_convAction.Style = m_level3;
            m_pubAction.Style = m_level3;

            OptionFrame.NavigationService.Navigate(new JobBasic(m_jobSetting.BasicSettings, m_isUpdate, this));
        }

        private void advOptionsBtn_Click(object sender, MouseButtonEventArgs e)
        {
            m_advOptions.Style = m_level3Selected;
            m_basicOptions.Style = m_level3;
            m_convAction.Style = m_level3;
            m_pubAction.Style = m_level3;

            OptionFrame.NavigationService.Navigate(new JobAdvanced(m_jobSetting.AdvanceSettings, m_isUpdate, this));
        }

        private void convActionBtn_Click(object sender, MouseButtonEventArgs e)
        {
            m_convAction.Style = m_level3Selected;
            m_basicOptions.Style = m_level3;
            m_advOptions.Style = m_level3;
            m_pubAction.Style = m_level3;

            // Define the ConvSettings if not yet done
            if (m_jobSetting.ConvSettings == null)
            {
                // Conversion settings are created on first visit and kept on the shared
                // JobSettings, so later visits and the save reuse them.
                m_jobSetting.ConvSettings = new ConvSettings(m_jobSetting.ImportersData, m_jobSetting.PluginsData);
            }

            OptionFrame.NavigationService.Navigate(new JobConvAction(m_jobSetting.ConvSettings, m_jobSetting.PluginsData, m_isUpdate, this));
        }

        private void pubActionBtn_Click(object sender, MouseButtonEventArgs e)
        {
            m_pubAction.Style = m_level3Selected;
            m_basicOptions.Style = m_level3;
            m_advOptions.Style = m_level3;
            m_convAction.Style = m_level3;

            // Define the PubActSettings if not yet done
            if (m_jobSetting.PubActSettings == null)
            {
                // Created lazily like ConvSettings, from the same plugin data.
                m_jobSetting.PubActSettings = new PubActSettings(m_jobSetting.PluginsData);
            }

            OptionFrame.NavigationService.Navigate(new JobPubAction(m_jobSetting.PubActSettings, m_isUpdate, this));
        }

        private void OptionFrame_Navigating(object sender, NavigatingCancelEventArgs e)
        {

        }

        private void OptionFrame_Navigated(object sender, NavigationEventArgs e)
        {
        }
        private void OptionFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {

        }
        #endregion Options handling

        #region Save

        /// <summary>
        /// Writes the job and returns false after showing the service's LastError on failure. An
        /// update with an unchanged checksum (say 100 at load and 100 now) makes no service call
        /// yet still returns true. An add treats a negative returned id as failure. On success the
        /// baseline moves to the stored state and the current job is replaced.
        /// </summary>
        private bool ApplyJobToDatabase(SentinelJob pageJob)
        {
            long checkSum = CalculateCheckSum(m_jobSetting);

            if (m_isUpdate)
            {
                if (m_checkSum != checkSum)
                {
                    pageJob.JobId = m_jobSetting.JobID;
                    if (!m_sentServiceManager.UpdateSentinelJob(pageJob))
                    {
                        string caption = Properties.Resources.JobEdit_Sentinel_Failure_caption;
                        string msg = m_sentServiceManager.LastError;
                        MessageBox.Show(msg, caption, MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }
                }
            }
            else
            {
                pageJob.JobId = m_sentServiceManager.AddSentinelJob(pageJob);
                if (pageJob.JobId < 0)
                {
                    string caption = Properties.Resources.JobEdit_Sentinel_Failure_caption;
                    string msg = m_sentServiceManager.LastError;
                    MessageBox.Show(msg, caption, MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }
            }

            m_checkSum = checkSum;
            m_application.CurrentSentinelJob = new SentinelJobUI(pageJob);
            return true;
        }

        /// <summary>
        /// Save is allowed only while no validation error is shown on screen.
        /// </summary>
        private void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (SentinelUIPage.ValidationErrorsOnScreen == 0);
            e.Handled = true;
        }

        private void SaveExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Force changes from TextBox to be applied before doing the save
            nameTxtBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();

            // A false result from the checker dialog stops the save before anything is written.
            sentinelChecker.InitTasks();
            if (!sentinelChecker.ShowHandlerDialog(m_jobSetting))
            {
                return;
            }

            // Store the XML result in a SentinelJob
            var sentinelJob = new SentinelJob(m_jobSetting.BasicSettings.Name, m_jobSetting.ApplySettingMakerData(), 0) { JobStatus = m_jobSetting.Status, JobId = m_jobSetting.JobID };
            if (ApplyJobToDatabase(sentinelJob))
            {
                PingService(false);

                // After the restart request the status is set to the transitory state on both the
                // local job and the application's current job so the next ping reflects it.
                if (sentinelChecker.IsRestartRequired)
                {
                    m_sentServiceManager.RestartSentinelJob(sentinelJob.JobId, false);

                    // Force the wait logo to appear
                    sentinelJob.JobStatus = SentinelJobStatus.TransitoryJobState;
                    m_application.CurrentSentinelJob.JobStatus = SentinelJobStatus.TransitoryJobState;

                    PingService(false);
                }

                // The baseline now equals the current checksum, so this disables the button until
                // the next change.
                UpdateSaveButtonState();

                // After a successful add the page returns to the job collection.
                if (!m_isUpdate)
                {
                    MainWindow.GoJobCollectionCommand.Execute(null, null);
                }
            }

            e.Handled = true;
        }

        private void UpdateSaveButton(object sender, EventArgs e)
        {
            UpdateSaveButtonState();
        }

        private void UpdateSaveButtonState()
        {
            long checkSum = CalculateCheckSum(m_jobSetting);

            pubActionBtn.IsEnabled = (m_checkSum != checkSum);
        }

        #endregion Save

        /// <summary>
        /// Enables the job name rule in both modes and shows the default help, since an empty name
        /// falls back to Default_help.
        /// </summary>
        private void SentinelUIPage_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateValidationRules(true);
            Show(string.Empty);
        }

        #region IHelpControl Members

        /// <summary>
        /// Clears the help document, then looks up the named resource case-insensitively, falling
        /// back to Default_help when the name or the resource text is empty. A missing resource
        /// makes ToString throw on null; that exception, like any parse error, is caught and shown
        /// as a bold caption plus the message.
        /// </summary>
        public void Show(string helpResName)
        {
            contextHelpDoc.Blocks.Clear();
            try
            {
                string xamlText = null;
                if ((helpResName != null) && (!string.IsNullOrEmpty(helpResName)))
                {
                    // IgnoreCase is set on the shared ResourceManager, so it also applies to every
                    // later lookup through it.
                    Properties.Resources.ResourceManager.IgnoreCase = true;
                    xamlText = Properties.Resources.ResourceManager.GetObject(helpResName).ToString();
                }

                if (string.IsNullOrEmpty(xamlText))
                {
                    xamlText = Properties.Resources.ResourceManager.GetObject("Default_help").ToString();
                }

                // Add namespace
                StringBuilder docWithNSB = new StringBuilder(xamlText);
                // Only an attribute-free root tag matches, e.g.
                // "<FlowDocument><Paragraph>Hi</Paragraph></FlowDocument>" gains the xmlns
                // attribute; a root that already carries attributes is left unchanged.
                docWithNSB.Replace("<FlowDocument>", "<FlowDocument xmlns=\"" + m_wpf.NamespaceName + "\" >");

                // Parse throws on malformed XAML and the cast throws if the root is not a
                // FlowDocument; both reach the catch below.
                contextHelpDoc = (FlowDocument)XamlReader.Parse(docWithNSB.ToString());
            }
            catch (Exception ex)
            {
                string caption = string.Format("{0} {1}", Properties.Resources.JobEdit_Error_while_displaying, helpResName);
                Paragraph p1 = new Paragraph();
                p1.FontWeight = FontWeights.Bold;
                p1.FontSize = 18;
                Run run = new Run(caption);
                p1.Inlines.Add(run);
                contextHelpDoc.Blocks.Add(p1);

                Paragraph p2 = new Paragraph();
                Run run2 = new Run(ex.Message);
                p2.Inlines.Add(run2);
                contextHelpDoc.Blocks.Add(p2);
            }

            // Runs on both paths, so the viewer always shows either the parsed help or the error
            // paragraphs.
            contextHelp.Document = contextHelpDoc;
        }

        #endregion
    }
}
