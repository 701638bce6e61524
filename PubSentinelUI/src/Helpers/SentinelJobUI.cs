/*
 * Wraps a SentinelJob so a WPF view can bind to it and be told of each change. Every property
 * keeps its own backing field and also writes the same value to the base SentinelJob property, so
 * code holding the object as a plain SentinelJob sees what the view sees. Setters raise
 * PropertyChanged only when the new value differs from the field. No events are raised while a
 * constructor runs. SetData copies another job into this one, turning a Running status into
 * Paused.
 */
using System;
using pellenix.publisher.sentinel.system;
using System.Windows;
using System.ComponentModel;
using System.Xml.Linq;

namespace PubSentinelUI.Helpers
{
    public class SentinelJobUI : SentinelJob, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for the value the view reads. The base copy is written only through the
        /// setter below, never read back.
        /// </summary>
        long m_jobId;
        public long JobId
        {
            get { return m_jobId; }
            set
            {
                // The check is against the local field, not the base. Setting a value equal to the
                // field's current one, such as 0 on a fresh object, writes neither copy and raises
                // no event.
                if (m_jobId != value)
                {
                    m_jobId = value;
                    // Sync with correct proprety to be able to use in threads
                    base.JobId = value;
                    OnPropertyChanged("JobId");
                }
            }
        }
        SettingsMaker m_settings;
        public SettingsMaker Settings
        { 
            get { return m_settings; }
            set
            {
                // Compared with the != operator, so a different SettingsMaker object counts as a
                // change even if it holds the same settings.
                if (m_settings != value)
                {
                    m_settings = value;
                    // Sync with correct proprety to be able to use in threads
                    base.Settings = value;
                    OnPropertyChanged("Settings");
                }
            }
        }
        long m_nthCurrentPubJob;
        public long NthCurrentPubJob
        { 
            get { return m_nthCurrentPubJob; }
            set
            {
                if (m_nthCurrentPubJob != value)
                {
                    m_nthCurrentPubJob = value;
                    // Sync with correct proprety to be able to use in threads
                    base.NthCurrentPubJob = value;
                    OnPropertyChanged("NthCurrentPubJob");
                }
                
            }
        }
        string m_jobName;
        public string JobName
        {
            get { return m_jobName; }
            set
            {
                if (m_jobName != value)
                {
                    m_jobName = value;
                    // Sync with correct proprety to be able to use in threads
                    base.JobName = value;
                    OnPropertyChanged("JobName");
                }
            }
        }
        SentinelJobStatus m_jobStatus;
        public SentinelJobStatus JobStatus
        { 
            get { return m_jobStatus; }
            set
            {
                if (m_jobStatus != value)
                {
                    m_jobStatus = value;
                    // Sync with correct proprety to be able to use in threads
                    base.JobStatus = value;
                    OnPropertyChanged("JobStatus");
                }
               
            }
        }
        TimeSpan m_amountTimeLastScaning;
        public TimeSpan AmountTimeLastScaning
        {
            get { return m_amountTimeLastScaning; }
            set
            {
                if (m_amountTimeLastScaning != value)
                {
                    m_amountTimeLastScaning = value;
                    // Sync with correct proprety to be able to use in threads
                    base.AmountTimeLastScaning = value;
                    OnPropertyChanged("AmountTimeLastScaning");
                }
               
            }
        }
        DateTime? m_lastScanDateTime;
        public DateTime? LastScanDateTime
        {
            get { return m_lastScanDateTime; }
            set
            {
                if (m_lastScanDateTime != value)
                {
                    m_lastScanDateTime = value;
                    // Sync with correct proprety to be able to use in threads
                    base.LastScanDateTime = value;
                    OnPropertyChanged("LastScanDateTime");
                }
                
            }
        }
        TimeSpan m_avgConvTime;
        public TimeSpan AvgConvTime
        {
            get { return m_avgConvTime; }
            set
            {
                if (m_avgConvTime != value)
                {
                    m_avgConvTime = value;
                    // Sync with correct proprety to be able to use in threads
                    base.AvgConvTime = value;
                    OnPropertyChanged("AvgConvTime");
                }
                
            }
        }
        double m_avgCompRatio;
        public double AvgCompRatio
        { 
            get { return m_avgCompRatio; }
            set
            {
                // NaN never equals itself, so assigning double.NaN passes this check every time
                // and raises an event on each assignment.
                if (m_avgCompRatio != value)
                {
                    m_avgCompRatio = value;
                    // Sync with correct proprety to be able to use in threads
                    base.AvgCompRatio = value;
                    OnPropertyChanged("AvgCompRatio");
                }
               
            }
        }
        long m_lastScanCount;
        public long LastScanCount
        { 
            get { return m_lastScanCount; } 
            set
            {
                if (m_lastScanCount != value)
                {
                    m_lastScanCount = value;
                    // Sync with correct proprety to be able to use in threads
                    base.LastScanCount = value;
                    OnPropertyChanged("LastScanCount");
                }
               
            }
        }
        long m_pendingPublishingCount;
        public long PendingPublishingCount
        { 
            get { return m_pendingPublishingCount; }
            set
            {
                if (m_pendingPublishingCount != value)
                {
                    m_pendingPublishingCount = value;
                    // Sync with correct proprety to be able to use in threads
                    base.PendingPublishingCount = value;
                    OnPropertyChanged("PendingPublishingCount");
                }
               
            }
        }
        long m_successCount;
        public long SuccessCount
        { 
            get { return m_successCount; }
            set
            {
                if (m_successCount != value)
                {
                    m_successCount = value;
                    // Sync with correct proprety to be able to use in threads
                    base.SuccessCount = value;
                    OnPropertyChanged("SuccessCount");
                }
                
            }
        }
        long m_failCount;
        public long FailCount
        { 
            get { return m_failCount; }
            set
            {
                if (m_failCount != value)
                {
                    m_failCount = value;
                    // Sync with correct proprety to be able to use in threads
                    base.FailCount = value;
                    OnPropertyChanged("FailCount");
                }
               
            }
        }

        

        /// <summary>
        /// Settings serialized to and from XML text. The getter dereferences Settings, so it throws
        /// if Settings is null.
        /// </summary>
        public string SettingsString 
        {
            get
            {
                return Settings.GetSettingsInXml().ToString();
            }
            set
            {
                // Each set parses the text into a new SettingsMaker and goes through the Settings
                // setter, so Settings is replaced by a fresh object. Malformed XML makes
                // XElement.Parse throw before anything changes.
                Settings = new SettingsMaker(XElement.Parse(value));
                // Sync with correct proprety to be able to use in thread
                base.Settings = Settings;
                // Unlike the other setters there is no equality check, so every assignment raises
                // this event, even with identical text.
                OnPropertyChanged("SettingsString");                
            }
        }

        long m_lastPublishingCount;
        public long LastPublishingCount
        { 
            get { return m_lastPublishingCount; }
            set
            {
                if (m_lastPublishingCount != value)
                {
                    m_lastPublishingCount = value;
                    // Sync with correct proprety to be able to use in threads
                    base.LastPublishingCount = value;
                    OnPropertyChanged("LastPublishingCount");
                }
                
            }
        }
        DateTime m_jobCreateDateTime;
        public DateTime JobCreateDateTime
        { 
            get { return m_jobCreateDateTime; }
            set
            {
                if (m_jobCreateDateTime != value)
                {
                    m_jobCreateDateTime = value;
                    // Sync with correct proprety to be able to use in threads
                    base.JobCreateDateTime = value;
                    OnPropertyChanged("JobCreateDateTime");
                }
               
            }
        }

        /// <summary>
        /// True until the constructor body finishes, so OnPropertyChanged stays silent for the
        /// values a constructor assigns.
        /// </summary>
        bool m_initSettings = true;
        /// <summary>
        /// The base constructor runs first. The body then pushes the same values through this
        /// class's setters so the local fields, which start at their defaults, hold them too.
        /// </summary>
        public SentinelJobUI(string jobName, SettingsMaker settings, SentinelJobStatus status)
            : base(jobName, settings, status)
        {
            JobName = jobName;
            Settings = settings;
            JobStatus = status;
            m_initSettings = false;
        }
       
        /// <summary>
        /// The settings text is parsed by SettingsString, so invalid XML makes the constructor
        /// throw.
        /// </summary>
        public SentinelJobUI(long jobId, string settings)
            : base(jobId, settings)
        {
            JobId = jobId;
            SettingsString = settings;
            m_initSettings = false;
        }
       

        /// <summary>
        /// Copies every value of an existing job into both the local fields and the base. Setters
        /// skip values equal to a field's default, so the base(job) call is what leaves those in
        /// the base.
        /// </summary>
        public SentinelJobUI(SentinelJob job)
            : base(job)
        {
            // sync!
            Settings = job.Settings;
            AmountTimeLastScaning = job.AmountTimeLastScaning;
            AvgCompRatio = job.AvgCompRatio;
            AvgConvTime = job.AvgConvTime;
            FailCount = job.FailCount;
            JobCreateDateTime = job.JobCreateDateTime;
            JobId = job.JobId;
            JobName = job.JobName;
            JobStatus = job.JobStatus; 
            LastPublishingCount = job.LastPublishingCount;
            LastScanCount = job.LastScanCount;
            LastScanDateTime = job.LastScanDateTime;
            NthCurrentPubJob = job.NthCurrentPubJob;
            PendingPublishingCount = job.PendingPublishingCount;
            // SettingsString below replaces this object with one parsed from the source's XML
            // text.
            Settings = job.Settings;
            Settings.JobIsActive = job.Settings.JobIsActive;
            SettingsString = job.SettingsString;
            SuccessCount = job.SuccessCount;
            m_initSettings = false;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The one place change events are raised. It does nothing during construction or when
        /// there are no subscribers.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (m_initSettings)
                return;
            // Reading the delegate once into a local means a handler removed between the null
            // check and the call cannot leave a null delegate being invoked.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Copies all values from another UI job, first through the notifying setters and then
        /// straight into the base. The second pass matters because a setter skips a value equal to
        /// its local field, which would otherwise leave a base value that differs from it
        /// unchanged. The passes differ only where the base gets job.Settings while the local
        /// Settings is the copy parsed by SettingsString.
        /// </summary>
        public void SetData(SentinelJobUI job)
        {
            AmountTimeLastScaning = job.AmountTimeLastScaning;
            AvgCompRatio = job.AvgCompRatio;
            AvgConvTime = job.AvgConvTime;
            FailCount = job.FailCount;
            JobCreateDateTime = job.JobCreateDateTime;
            JobId = job.JobId;
            JobName = job.JobName;
            // A running source job becomes Paused here: Running gives Paused, while Active or
            // InActive are copied as they are. The base pass below applies the same mapping.
            JobStatus = job.JobStatus == SentinelJobStatus.Running ? SentinelJobStatus.Paused : job.JobStatus;
            LastPublishingCount = job.LastPublishingCount;
            LastScanCount = job.LastScanCount;
            LastScanDateTime = job.LastScanDateTime;
            NthCurrentPubJob = job.NthCurrentPubJob;
            PendingPublishingCount = job.PendingPublishingCount;
            Settings = job.Settings;
            SettingsString = job.SettingsString;
            SuccessCount = job.SuccessCount;
            // Must come after SettingsString, which swaps in a newly parsed SettingsMaker. Setting
            // the flag earlier would put it on the object that gets discarded.
            Settings.JobIsActive = job.Settings.JobIsActive;

            // sync with base clss in case this is pass to thread
            base.AmountTimeLastScaning = job.AmountTimeLastScaning;
            base.AvgCompRatio = job.AvgCompRatio;
            base.AvgConvTime = job.AvgConvTime;
            base.FailCount = job.FailCount;
            base.JobCreateDateTime = job.JobCreateDateTime;
            base.JobId = job.JobId;
            base.JobName = job.JobName;
            base.JobStatus = job.JobStatus == SentinelJobStatus.Running ? SentinelJobStatus.Paused : job.JobStatus;
            base.LastPublishingCount = job.LastPublishingCount;
            base.LastScanCount = job.LastScanCount;
            base.LastScanDateTime = job.LastScanDateTime;
            base.NthCurrentPubJob = job.NthCurrentPubJob;
            base.PendingPublishingCount = job.PendingPublishingCount;
            base.Settings = job.Settings;
            base.SettingsString = job.SettingsString;
            base.SuccessCount = job.SuccessCount;
        }
    }

    
}
