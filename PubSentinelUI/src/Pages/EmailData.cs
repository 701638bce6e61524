/*
 * Holds a sentinel job's email notification settings for the UI: sender, recipient, subject,
 * message, trigger and an enabled flag. The constructors fill the properties through their setters
 * while m_initSettings is true, so no PropertyChanged is raised until construction ends. Each
 * value has a second, XML-tagged property that blanks it, or gives EmailTrigger.None, when mail is
 * disabled, and whose setter writes the field without notifying. IsCorrect runs CheckSetting,
 * which checks both addresses against m_pattern and stores the failure text in CheckResultMsg.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using pellenix.publisher.sentinel.system;
using pellenix.publisher.system;
using PubSentinelUI.Properties;

namespace PubSentinelUI.Pages
{
    public class EmailData: INotifyPropertyChanged
    {
        #region Fields
        bool m_initSettings = true;
        string m_from = String.Empty;
        string m_to = String.Empty;
        string m_subject = String.Empty;
        string m_message = String.Empty;
        const string m_pattern = "^[a-zA-Z][\\w\\.-]*[a-zA-Z0-9]@[a-zA-Z0-9][\\w\\.-]*[a-zA-Z0-9]\\.[a-zA-Z][a-zA-Z\\.]*[a-zA-Z]$";
        string m_checkResultMsg = String.Empty;

        #endregion //Fields
        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raising is suppressed while m_initSettings is true, that is, during construction.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (m_initSettings)
                return;

            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion //Events
        #region Properties

        /// <summary>
        /// Text from the last CheckSetting run; it is updated only when IsCorrect is read and is
        /// not announced through PropertyChanged.
        /// </summary>
        public string CheckResultMsg
        {
            get
            {
                return m_checkResultMsg;
            }
        }

        EmailTrigger m_emailTrigger;
        [System.Xml.Serialization.XmlIgnore]
        public EmailTrigger EmailTrigger
        {
            get
            {
                return m_emailTrigger;
            }
            set
            {
                if (m_emailTrigger == value)
                    return;

                m_emailTrigger = value;
                OnPropertyChanged("EmailTrigger");
            }
        }

        /// <summary>
        /// Serializer view of EmailTrigger, giving None when mail is disabled; its setter assigns
        /// without raising PropertyChanged.
        /// </summary>
        [System.Xml.Serialization.XmlElement("EmailTrigger")]
        public EmailTrigger EmailTriggerXML
        {
            get
            {
                if (!m_isEnabled)
                    return EmailTrigger.None;

                return m_emailTrigger;
            }
            set
            {
                if (m_emailTrigger == value)
                    return;

                m_emailTrigger = value;
            }
        }

        bool m_isEnabled;

        public bool IsEnabled
        {
            get
            {
                return m_isEnabled;
            }
            set
            {
                if (m_isEnabled == value)
                    return;

                m_isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }
             
        [System.Xml.Serialization.XmlIgnore]
        public string From
        {
            get
            {
                return m_from;
            }
            set
            {
                // Null is ignored so the field never becomes null; every string setter in this
                // class uses the same guard.
                if (value == null || m_from.CompareTo(value) == 0)
                    return;

                m_from = value;
                OnPropertyChanged("From");
            }
        }

        /// <summary>
        /// Returns empty when mail is disabled, so a disabled job saves blank mail fields; the
        /// setter stores the value without notifying, as do the other XML setters.
        /// </summary>
        [System.Xml.Serialization.XmlElement("From")]
        public string EmailFromXML
        {
            get
            {
                if (!m_isEnabled)
                    return String.Empty;

                return m_from;
            }
            set
            {
                if (value == null || m_from.CompareTo(value) == 0)
                    return; 
                
                m_from = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string To
        {
            get
            {
                return m_to;
            }
            set
            {                
                if (value == null || m_to.CompareTo(value) == 0)
                    return;

                m_to = value;
                OnPropertyChanged("To");
            }
        }

        [System.Xml.Serialization.XmlElement("To")]
        public string EmailToXML
        {
            get
            {
                if (!m_isEnabled)
                    return String.Empty;

                return m_to;
            }
            set
            {
                if (value == null || m_to.CompareTo(value) == 0)
                    return; 
                
                m_to = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string Subject
        {
            get
            {
                return m_subject;
            }
            set
            {
                if (value == null || m_subject.CompareTo(value) == 0)
                    return;                
                
                m_subject = value;
                OnPropertyChanged("Subject");
            }
        }

        [System.Xml.Serialization.XmlElement("Subject")]
        public string EmailSubjectXML
        {
            get
            {
                if (!m_isEnabled)
                    return String.Empty;

                return m_subject;
            }
            set
            {
                if (value == null || m_subject.CompareTo(value) == 0)
                    return;
                
                m_subject = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string Message
        {
            get
            {
                return m_message;
            }
            set
            {
                if (value == null || m_message.CompareTo(value) == 0)
                    return;

                m_message = value;
                OnPropertyChanged("Message");
            }
        }

        [System.Xml.Serialization.XmlElement("Message")]
        public string EmailMessageXML
        {
            get
            {
                if (!m_isEnabled)
                    return String.Empty;
                return m_message;
            }
            set
            {
                if (value == null || m_message.CompareTo(value) == 0)
                    return;

                m_message = value;
            }
        }
        /// <summary>
        /// Reading this also refreshes CheckResultMsg as a side effect.
        /// </summary>
        public bool IsCorrect
        {
            get
            {
                return CheckSetting();
            }
        }

        public string Pattern
        {
            get
            {
                return m_pattern;
            }
        }
        #endregion //Properties
        #region Constructors
        /// <summary>
        /// The setters called here raise nothing because m_initSettings is still true.
        /// </summary>
        public EmailData()
        {
            Message = String.Empty;
            Subject = String.Empty;
            To = String.Empty;
            From = String.Empty;
            IsEnabled = false;
            m_initSettings = false;
        }

        public EmailData(SentinelJob currJob)
        {
            Message = String.Empty;
            Subject = String.Empty;
            To = String.Empty;
            From = String.Empty;
            IsEnabled = false;

            // Mail settings are read only when an Actions element with children exists; otherwise
            // the fields stay empty, mail stays disabled and EmailTrigger keeps its default value.
            if (currJob.Settings.Actions != null && currJob.Settings.Actions.HasElements)
            {
                From = currJob.Settings.Actions.MailFrom;
                To = currJob.Settings.Actions.MailTo;
                Subject = currJob.Settings.Actions.MailSubject;
                // IsEnabled comes from MailExists() rather than from the fields being present, so
                // From and To can hold values while mail is disabled.
                IsEnabled = currJob.Settings.Actions.MailExists();
                Message = currJob.Settings.Actions.MailMessage;
                // Enum.Parse is case-sensitive and throws if MailWhen is null or names no
                // EmailTrigger member, which ends the constructor with that exception.
                EmailTrigger = (EmailTrigger)Enum.Parse(typeof(EmailTrigger), currJob.Settings.Actions.MailWhen);
            }
            m_initSettings = false;
        }


        /// <summary>
        /// Checks From and To only when mail is enabled; a disabled setup always passes and leaves
        /// CheckResultMsg empty. Each bad address adds one resource line, so two bad addresses give
        /// two lines and false.
        /// </summary>
        private bool CheckSetting()
        {
            bool check = true;
            StringBuilder builder = new StringBuilder();
            if (IsEnabled)
            {
                // A null or empty address fails before any matching; otherwise a new Regex is
                // built for each check.
                if (String.IsNullOrEmpty(From) || !new Regex(m_pattern, RegexOptions.IgnoreCase).Match(From).Success)
                {
                    builder.AppendLine(Resources.EmailData_Incorrect_From_EMail_address);
                    check = false;
                }
            }
            if (IsEnabled)
            {
                if (String.IsNullOrEmpty(To) || !new Regex(m_pattern, RegexOptions.IgnoreCase).Match(To).Success)
                {
                    builder.AppendLine(Resources.EmailData_Incorrect_To_EMail_address);
                    check = false;
                }
            }
            m_checkResultMsg = builder.ToString();
            return check;
        }
        #endregion //Constructors
    }
}
