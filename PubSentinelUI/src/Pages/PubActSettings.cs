using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Xml.Serialization;
using pellenix.publisher.sentinel.system;
using pellenix.publisher.system;
using PubSentinelUI.Helpers;

namespace PubSentinelUI.Pages
{
    /// <summary>
    /// Publishing actions of a job for the JobPubAction page: the e-mail and the plug-ins run
    /// before (pre) and after (post) publishing. Changes in any part are passed on as this
    /// object's PropertyChanged.
    /// </summary>
    public class PubActSettings : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private EmailData m_emailData;
        private PreScriptData m_preScriptData;
        private PostScriptData m_postScriptData;
        private bool m_isApplied;
        private string m_checkResultMsg = string.Empty;

        #region Constructors

        public PubActSettings()
            : this(new EmailData(), new PreScriptData(), new PostScriptData())
        {
        }

        public PubActSettings(string pluginsData)
            : this(new EmailData(), new PreScriptData(null, pluginsData), new PostScriptData(null, pluginsData))
        {
        }

        public PubActSettings(SentinelJob currJob, string pluginsData)
            : this(new EmailData(currJob), new PreScriptData(currJob, pluginsData), new PostScriptData(currJob, pluginsData))
        {
            // Only the job constructor marks the settings as applied; the other two constructors
            // leave IsApplied false.
            m_isApplied = true;
        }

        /// <summary>
        /// Every public constructor ends here, so each of the three parts given here is subscribed
        /// exactly once.
        /// </summary>
        private PubActSettings(EmailData emailData, PreScriptData preScriptData, PostScriptData postScriptData)
        {
            m_emailData = emailData;
            m_preScriptData = preScriptData;
            m_postScriptData = postScriptData;
            // The part's own property name is passed on unchanged, so listeners see names such as
            // IsEnabled rather than IsPreActionEnabled.
            m_emailData.PropertyChanged += PartChanged;
            m_preScriptData.PropertyChanged += PartChanged;
            m_postScriptData.PropertyChanged += PartChanged;
        }

        #endregion

        #region Properties

        public EmailData EmailData
        {
            get { return m_emailData; }
            set { m_emailData = value; }
        }

        public PreScriptData PreScriptData
        {
            get { return m_preScriptData; }
            set { m_preScriptData = value; }
        }

        public PostScriptData PostScriptData
        {
            get { return m_postScriptData; }
            set { m_postScriptData = value; }
        }

        [XmlIgnore]
        public SortableObservableCollection<ActionData> PreActions
        {
            get { return m_preScriptData.ActionData; }
        }

        [XmlIgnore]
        public SortableObservableCollection<ActionData> PostActions
        {
            get { return m_postScriptData.ActionData; }
        }

        [XmlIgnore]
        public bool IsPreActionEnabled
        {
            get { return m_preScriptData.IsEnabled; }
            set { m_preScriptData.IsEnabled = value; }
        }

        [XmlIgnore]
        public bool IsPostActionEnabled
        {
            get { return m_postScriptData.IsEnabled; }
            set { m_postScriptData.IsEnabled = value; }
        }

        [XmlIgnore]
        public bool IsApplied
        {
            get { return m_isApplied; }
            set { m_isApplied = value; }
        }

        /// <summary>
        /// The e-mail must be valid when it is on; a plug-in page counts only while it is on.
        /// Each read rebuilds CheckResultMsg.
        /// </summary>
        [XmlIgnore]
        public bool IsCorrect
        {
            get
            {
                StringBuilder msg = new StringBuilder();
                bool isCorrect = true;
                if (!m_emailData.IsCorrect)
                {
                    msg.AppendLine(m_emailData.CheckResultMsg.Trim());
                    isCorrect = false;
                }
                // Both pages are checked even after one fails, so the message can hold one error
                // line per failing part.
                foreach (PluginAction page in new PluginAction[] { m_preScriptData, m_postScriptData })
                {
                    if (page.IsEnabled && !page.IsCorrect)
                    {
                        msg.AppendLine(page.Error);
                        isCorrect = false;
                    }
                }
                // Trim drops the trailing line break left by AppendLine; when every part is
                // correct the message is empty.
                m_checkResultMsg = msg.ToString().Trim();
                return isCorrect;
            }
        }

        [XmlIgnore]
        public string CheckResultMsg
        {
            get { return m_checkResultMsg; }
        }

        #endregion

        /// <summary>
        /// The plug-in steps of the enabled pages: each enabled, correct plug-in of the pre page runs
        /// at publishing start, of the post page at publishing finish (ActionData.ToExtern skips the
        /// others).
        /// </summary>
        public List<ExternTagWrapper> GetExternActions()
        {
            List<ExternTagWrapper> result = new List<ExternTagWrapper>();
            // Pre steps are added before post steps, so the list keeps that order.
            AddSteps(result, m_preScriptData, ActionBase.ExecutionTime.at_publish_start);
            AddSteps(result, m_postScriptData, ActionBase.ExecutionTime.at_publish_finish);
            return result;
        }

        private static void AddSteps(List<ExternTagWrapper> result, PluginAction page, ActionBase.ExecutionTime when)
        {
            // A disabled page, or one without an action list, adds no steps.
            if (!page.IsEnabled || page.ActionData == null)
                return;
            foreach (ActionData action in page.ActionData)
            {
                ExternTagWrapper step = action.ToExtern(when);
                // ToExtern returns null for actions that are not to run; those are left out.
                if (step != null)
                    result.Add(step);
            }
        }

        private void PartChanged(object sender, PropertyChangedEventArgs e)
        {
            // The handler is copied first, so a listener removed by another thread between the
            // null check and the call does not cause a null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(e.PropertyName));
        }
    }
}
