/*
 * Holds a publishing job's advanced options as bindable properties: the suffix added to published
 * output, frequency, run-once and ASAP flags, overwrite and extension handling, an optional
 * schedule date and time, and optional time and memory limits. The values come either from
 * defaults or from a SentinelJob's Advanced section. Both constructors keep m_initSettings true
 * until every field is filled, so loading raises no PropertyChanged. After that, each notifying
 * setter ignores a value equal to the current one and otherwise raises PropertyChanged with the
 * property's name. Reading IsCorrect runs the schedule check and may rewrite CheckResultMsg, so
 * read IsCorrect before reading the message.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Xml.Serialization;
using pellenix.publisher.sentinel.system;
using PubSentinelUI.Helpers;


namespace PubSentinelUI.Pages {
    public class AdvSettings : INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing while the constructor is still loading values. The handler is copied to a
        /// local first so that a subscriber leaving between the null test and the call cannot cause
        /// a null dereference.
        /// </summary>
        protected void OnPropertyChanged(string name) {
            if (m_initSettings) return;
            var handler = PropertyChanged;
            if (handler != null) {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Starts true and is set to false at the end of each constructor; nothing in this class
        /// sets it back to true.
        /// </summary>
        bool m_initSettings = true;

        private string m_appendToPublishedCustom = string.Empty;

        private bool m_isApplied;
        private bool m_preserveExtension;

        /// <summary>
        /// Keeps its initial true on the default path, because InitSettings does not assign it;
        /// only a job with advanced elements can change it.
        /// </summary>
        private bool m_runAsap = true;
        private ValueTagType m_appendToPublished;
        private bool m_overwriteExisting;
        private bool m_runOlyOnce;
        /// <summary>
        /// The job constructor divides the job's value by 60 with truncation, so a stored 150 loads
        /// as 2; this default of 1 stays when the job value is zero or less.
        /// </summary>
        private int m_timeLimit = 1;
        /// <summary>
        /// Stays at 100 unless the job holds a positive memory limit, which is copied as is.
        /// </summary>
        private int m_memoryLimit = 100;
        private bool m_hasSchedule;
        private bool m_hasTimeLimit;
        private bool m_hasMemoryLimit;
        private DateTime m_scheduleDate = new DateTime();
        private TimeSpan m_scheduleTime = new TimeSpan();
        private FrequencyTagValue m_frequency;
        /// <summary>
        /// Written only when the schedule check fails; a passing check leaves any earlier text in
        /// place.
        /// </summary>
        private string m_checkResultMsg = string.Empty;

        public string CheckResultMsg {
            get { return m_checkResultMsg; }
        }

        /// <summary>
        /// XmlSerializer skips this property; the value is stored through ScheduleTimeTicks
        /// instead.
        /// </summary>
        [XmlIgnore]
        public TimeSpan ScheduleTime {
            get {
                return m_scheduleTime;
            }
            set {
                if(m_scheduleTime == value) return;
                m_scheduleTime = value;
                OnPropertyChanged("ScheduleTime");
            }
        }

        /// <summary>
        /// Serialized form of ScheduleTime as a tick count of 100 ns units, so one hour is
        /// 36000000000. The setter writes the field directly, so deserializing raises no
        /// PropertyChanged.
        /// </summary>
        [XmlElement("ScheduleTime")]
        public long ScheduleTimeTicks {
            get {
                return m_scheduleTime.Ticks;
            }
            set {
                m_scheduleTime = new TimeSpan(value);
            }
        }

        public int TimeLimit {
            get {
                return m_timeLimit;
            }
            set {
                if(m_timeLimit == value) return;
                m_timeLimit = value;
                OnPropertyChanged("TimeLimit");
            }
        }

        public int MemoryLimit {
            get {
                return m_memoryLimit;
            }
            set {
                if(m_memoryLimit == value) return;
                m_memoryLimit = value;
                OnPropertyChanged("MemoryLimit");
            }
        }

        [XmlIgnore]
        public DateTime ScheduleDate {
            get {
                return m_scheduleDate;
            }
            set {
                if(m_scheduleDate == value) return;
                m_scheduleDate = value;
                OnPropertyChanged("ScheduleDate");
            }
        }

        /// <summary>
        /// Stores the date as ticks. Rebuilding it with new DateTime(ticks) gives a value of
        /// Unspecified kind, whatever kind it had before.
        /// </summary>
        [XmlElement("ScheduleDate")]
        public long ScheduleDateTicks {
            get {
                return m_scheduleDate.Ticks;
            }
            set {
                m_scheduleDate = new DateTime(value);
            }
        }

        /// <summary>
        /// A plain flag with no notification; the job constructor sets it to true only when the job
        /// carried advanced elements.
        /// </summary>
        public bool IsApplied {
            get {
                return m_isApplied;
            }
            set {
                m_isApplied = value;
            }
        }

        public bool HasSchedule {
            get {
                return m_hasSchedule;
            }
            set {
                if(m_hasSchedule == value) return;
                m_hasSchedule = value;
                OnPropertyChanged("HasSchedule");
            }
        }

        public bool HasTimeLimit {
            get {
                return m_hasTimeLimit;
            }
            set {
                if(m_hasTimeLimit == value) return;
                m_hasTimeLimit = value;
                OnPropertyChanged("HasTimeLimit");
            }
        }

        public bool HasMemoryLimit {
            get {
                return m_hasMemoryLimit;
            }
            set {
                if(m_hasMemoryLimit == value) return;
                m_hasMemoryLimit = value;
                OnPropertyChanged("HasMemoryLimit");
            }
        }

        public FrequencyTagValue Frequency {
            get {
                return m_frequency;
            }
            set {
                if(m_frequency == value) return;
                m_frequency = value;
                OnPropertyChanged("Frequency");
            }
        }

        public bool PreserveExtension {
            get {
                return m_preserveExtension;
            }
            set {
                if(m_preserveExtension == value) return;
                m_preserveExtension = value;
                OnPropertyChanged("PreserveExtension");
            }
        }

        public bool OverwriteExisting {
            get {
                return m_overwriteExisting;
            }
            set {
                if(m_overwriteExisting == value) return;
                m_overwriteExisting = value;
                OnPropertyChanged("OverwriteExisting");
            }
        }

        public ValueTagType AppendToPublished {
            get {
                return m_appendToPublished;
            }
            set {
                if(m_appendToPublished == value) return;
                m_appendToPublished = value;
                OnPropertyChanged("AppendToPublished");
            }
        }

        public string AppendToPublishedCustom {
            get {
                return m_appendToPublishedCustom;
            }
            set {
                // The string CompareTo uses the current culture, so a new value that the culture
                // counts as equal is treated as no change and raises no event.
                if(m_appendToPublishedCustom.CompareTo(value) == 0) return;
                m_appendToPublishedCustom = value;
                OnPropertyChanged("AppendToPublishedCustom");
            }
        }

        public bool RunOlyOnce {
            get {
                return m_runOlyOnce;
            }
            set {
                if(m_runOlyOnce == value) return;
                m_runOlyOnce = value;
                OnPropertyChanged("RunOlyOnce");
            }
        }

        public bool RunASAP {
            get {
                return m_runAsap;
            }
            set {
                if(m_runAsap == value) return;
                m_runAsap = value;
                OnPropertyChanged("RunASAP");
            }
        }
        
        /// <summary>
        /// Runs CheckSettings again on every read instead of caching the result.
        /// </summary>
        public bool IsCorrect {
            get {
                return CheckSettings();
            }
        }

        /// <summary>
        /// Fills the defaults before it clears m_initSettings, so creating the object raises no
        /// events.
        /// </summary>
        public AdvSettings() {
            InitSettings();
            m_initSettings = false;
        }

        /// <summary>
        /// Writes the fields directly, not through the setters. The limits, HasSchedule and RunASAP
        /// keep their field initializers. The schedule date and time default to the present moment;
        /// ToLocalTime on DateTime.Now leaves the value unchanged, since it is already local.
        /// </summary>
        private void InitSettings() {
            // set default values
            m_appendToPublished = ValueTagType.CurrentDateTime;
            m_frequency = FrequencyTagValue.FirstDayOfMonth;
            m_runOlyOnce = false;
            m_overwriteExisting = true;
            m_preserveExtension = true;
            m_scheduleTime = DateTime.Now.ToLocalTime().TimeOfDay;
            m_scheduleDate = DateTime.Now.ToLocalTime().Date;
        }

        /// <summary>
        /// Expects currJob and currJob.Settings to be non-null, because Settings.Advanced is read
        /// without checking them.
        /// </summary>
        public AdvSettings(SentinelJob currJob) {
            // Read advanced settings
            if(currJob.Settings.Advanced != null && currJob.Settings.Advanced.HasElements) {
                m_appendToPublished = currJob.Settings.Advanced.Value;
                m_appendToPublishedCustom = currJob.Settings.Advanced.Custom;
                m_frequency = currJob.Settings.Advanced.Frequency;
                m_runAsap = currJob.Settings.Advanced.Asap;
                m_runOlyOnce = currJob.Settings.Advanced.RunOnlyOnce;
                m_overwriteExisting = currJob.Settings.Advanced.Overwrite;
                m_preserveExtension = currJob.Settings.Advanced.PreserveExt;

                m_hasSchedule = currJob.Settings.Advanced.DateExists;
                // A positive job value turns the limit on. Zero or a negative value turns it off
                // and leaves m_timeLimit at its default of 1.
                if(currJob.Settings.Advanced.TimeLimit > 0) {
                    m_timeLimit = (int)(currJob.Settings.Advanced.TimeLimit / 60);
                    m_hasTimeLimit = true;
                }
                else {
                    m_hasTimeLimit = false;
                }

                if(currJob.Settings.Advanced.MemoryLimit > 0) {
                    m_memoryLimit = (int)currJob.Settings.Advanced.MemoryLimit;
                    m_hasMemoryLimit = true;
                }
                else {
                    m_hasMemoryLimit = false;
                }

                // Date and Time are added before converting to local time, so the offset can also
                // move the date: 23:30 stored as UTC becomes 01:30 on the next day in a UTC+2
                // zone. The split into date and time-of-day happens only after that.
                var tmpScheduleDateTime = (currJob.Settings.Advanced.Date + currJob.Settings.Advanced.Time).ToLocalTime();
                // Apply settings for date/time controls
                m_scheduleDate = tmpScheduleDateTime.Date;
                m_scheduleTime = tmpScheduleDateTime.TimeOfDay;
                m_isApplied = true;
            }
            else {
                // A job without advanced elements gets the same defaults as a new object, and
                // IsApplied is false.
                InitSettings();
                m_isApplied = false;
            }
            m_initSettings = false;
        }

        private bool CheckSettings() {
            // Only a scheduled date before today fails. Today's date passes even if its time has
            // already gone by, and nothing is checked when HasSchedule is false.
            if(m_hasSchedule && m_scheduleDate.CompareTo(DateTime.Today) < 0) {
                // The format indexes put the date between the two resource texts: the first text,
                // then the date in brackets, then the second text.
                m_checkResultMsg = string.Format("{0} [{2}] {1}.", Properties.Resources.AdvSettings_Schedule_date, Properties.Resources.AdvSettings_is_outdated, 
                    m_scheduleDate.Date.ToShortDateString());
                return false;
            }
            return true;
        }
    }
}
