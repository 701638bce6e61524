/*
 * Holds a publishing job's basic settings as bindable properties: the job name, source and
 * destination folders, scan interval, include and exclude filters for files and folders, subfolder
 * handling, whether existing files are processed, and priority. The values come from defaults or
 * from a SentinelJob's Basic section, and m_initSettings holds back PropertyChanged while they
 * load. String setters compare with CompareTo, other setters with ==, and each raises a
 * notification only when the value changes. IsCorrect runs CheckSettings, which collects every
 * failing rule into one message instead of stopping at the first. That check can also create the
 * output folder on disk.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using pellenix.publisher.sentinel.system;

namespace PubSentinelUI.Pages {
    public class BasicSettings : INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stays silent during construction. The handler is copied to a local before it is invoked,
        /// so a subscriber leaving midway cannot cause a null dereference.
        /// </summary>
        protected void OnPropertyChanged(string name) {
            if(m_initSettings) return;
            var handler = PropertyChanged;
            if(handler != null) {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// True while a constructor fills fields; both constructors clear it as their last step.
        /// </summary>
        private bool m_initSettings = true;

        private string m_name = string.Empty;
        private string m_inputFolder = string.Empty;
        private string m_outputFolder = string.Empty;
        private string m_includeFileFilter = string.Empty;
        private string m_excludeFileFilter = string.Empty;
        private string m_includeFolderFilter = string.Empty;
        private string m_excludeFolderFilter = string.Empty;
        private string m_checkResultMsg = string.Empty;

        /// <summary>
        /// Zero is the default. CheckSettings accepts zero and rejects only negative values.
        /// </summary>
        private long m_scanInterval;
        private bool m_includeSubFolders = true;
        private bool m_processExisting;
        private bool m_keepSourceStructure = true;

        /// <summary>
        /// Holds the enum's default value until a constructor assigns Normal or the job's priority.
        /// </summary>
        private PriorityValue m_priority;

        public PriorityValue Priority {
            get {
                return m_priority;
            }
            set {
                if(m_priority == value) return;
                m_priority = value;
                OnPropertyChanged("Priority");
            }
        }

        /// <summary>
        /// Each read runs the full check again, which means disk lookups and possibly creating a
        /// folder.
        /// </summary>
        public bool IsCorrect {
            get {
                return CheckSettings();
            }
        }

        public string Name {
            get {
                return m_name;
            }
            set {
                // The culture-aware CompareTo counts strings that are equal under culture rules as
                // unchanged, so they raise no event.
                if(m_name.CompareTo(value) == 0) return;
                m_name = value;
                OnPropertyChanged("Name");
            }
        }

        public string InputFolder {
            get {
                return m_inputFolder;
            }
            set {
                if(m_inputFolder.CompareTo(value) == 0) return;
                m_inputFolder = value;
                OnPropertyChanged("InputFolder");
            }
        }

        public string OutputFolder {
            get {
                return m_outputFolder;
            }
            set {
                if(m_outputFolder.CompareTo(value) == 0) return;
                m_outputFolder = value;
                OnPropertyChanged("OutputFolder");
            }
        }

        public long ScanInterval {
            get {
                return m_scanInterval;
            }
            set {
                if(m_scanInterval == value) return;
                m_scanInterval = value;
                OnPropertyChanged("ScanInterval");
            }
        }

        public string IncludeFileFilter {
            get {
                return m_includeFileFilter;
            }
            set {
                if(m_includeFileFilter.CompareTo(value) == 0) return;
                m_includeFileFilter = value;
                OnPropertyChanged("IncludeFileFilter");
            }
        }

        public string ExcludeFileFilter {
            get {
                return m_excludeFileFilter;
            }
            set {
                if(m_excludeFileFilter.CompareTo(value) == 0) return;
                m_excludeFileFilter = value;
                OnPropertyChanged("ExcludeFileFilter");
            }
        }

        public string IncludeFolderFilter {
            get {
                return m_includeFolderFilter;
            }
            set {
                if(m_includeFolderFilter.CompareTo(value) == 0) return;
                m_includeFolderFilter = value;
                OnPropertyChanged("IncludeFolderFilter");
            }
        }

        public string ExcludeFolderFilter {
            get {
                return m_excludeFolderFilter;
            }
            set {
                if(m_excludeFolderFilter.CompareTo(value) == 0) return;
                m_excludeFolderFilter = value;
                OnPropertyChanged("ExcludeFolderFilter");
            }
        }

        public bool IncludeSubFolders {
            get {
                return m_includeSubFolders;
            }
            set {
                if(m_includeSubFolders == value) return;
                m_includeSubFolders = value;
                OnPropertyChanged("IncludeSubFolders");
            }
        }

        public bool ProcessExisting {
            get {
                return m_processExisting;
            }
            set {
                if(m_processExisting == value) return;
                m_processExisting = value;
                OnPropertyChanged("ProcessExisting");
            }
        }

        /// <summary>
        /// Exposes m_keepSourceStructure under a different name, and raises its notification as
        /// "DuplicateSubFolders".
        /// </summary>
        public bool DuplicateSubFolders {
            get {
                return m_keepSourceStructure;
            }
            set {
                if(m_keepSourceStructure == value) return;
                m_keepSourceStructure = value;
                OnPropertyChanged("DuplicateSubFolders");
            }
        }

        #region Constructors

        /// <summary>
        /// Name and both folders stay empty, so IsCorrect fails until the user supplies them. The
        /// file filters come from resources, the folder include filter is the wildcard "*", and
        /// existing files are processed by default.
        /// </summary>
        public BasicSettings() {
            m_initSettings = true;
            m_scanInterval = 0;
            m_includeSubFolders = true;
            m_includeFileFilter = Properties.Resources.BasicSettings_IncludeFileFilter_default;
            m_excludeFileFilter = Properties.Resources.BasicSettings_ExcludeFileFilter_default;
            m_includeFolderFilter = "*";
            m_excludeFolderFilter = string.Empty;
            m_processExisting = true;
            m_priority = PriorityValue.Normal;
            m_initSettings = false;
        }

        /// <summary>
        /// The job name is always copied. When Settings is null, every other field keeps its
        /// initializer, not the default constructor's values: empty file filters, ProcessExisting
        /// false and the enum-default priority. When Settings is present, Settings.Basic is read
        /// without a null check.
        /// </summary>
        public BasicSettings(SentinelJob currentJob) {
            m_initSettings = true;
            m_name = currentJob.JobName;
            if(currentJob.Settings != null) {
                m_inputFolder = currentJob.Settings.Basic.Source;
                m_outputFolder = currentJob.Settings.Basic.Destination;
                m_scanInterval = currentJob.Settings.Basic.Interval;
                m_includeSubFolders = currentJob.Settings.Basic.IncludeSubFolders;
                m_includeFileFilter = currentJob.Settings.Basic.FileInclude;
                m_excludeFileFilter = currentJob.Settings.Basic.FileExclude;
                m_includeFolderFilter = currentJob.Settings.Basic.FolderInclude;
                m_excludeFolderFilter = currentJob.Settings.Basic.FolderExclude;
                m_processExisting = currentJob.Settings.Basic.ProcessExistingFiles;
                m_keepSourceStructure = currentJob.Settings.Basic.KeepSourceStructure;
                m_priority = currentJob.Settings.Basic.Priority;
            }
            m_initSettings = false;
        }
        #endregion

        /// <summary>
        /// Rewritten by every CheckSettings run, and empty after a run in which all rules pass.
        /// </summary>
        public string CheckResultMsg {
            get { return m_checkResultMsg; }

        }

        /// <summary>
        /// Checks every rule in turn and appends one line for each failure. It returns false if any
        /// rule failed and stores the joined lines in m_checkResultMsg.
        /// </summary>
        private bool CheckSettings() {
            var isCorrect = true;
            var msgBuilder = new StringBuilder();

            if(string.IsNullOrWhiteSpace(m_name)) {
                msgBuilder.AppendLine(Properties.Resources.BasicSettings_Name_of_publishing_job_is_not_defined);
                isCorrect = false;
            }

            if(string.IsNullOrWhiteSpace(m_inputFolder)) {
                msgBuilder.AppendLine(Properties.Resources.BasicSettings_Path_of_the_source_folder_is_not_defined);
                isCorrect = false;
            }
            else {
                // Directory.Exists also returns false for a path the process cannot access, so
                // such a folder is reported as not existing.
                if(!Directory.Exists(m_inputFolder)) {
                    msgBuilder.AppendLine(Properties.Resources.BasicSettings_Source_folder_does_not_exist);
                    isCorrect = false;
                }
            }

            if(string.IsNullOrWhiteSpace(m_outputFolder)) {
                msgBuilder.AppendLine(Properties.Resources.BasicSettings_Path_of_the_destination_folder_is_not_defined);
                isCorrect = false;
            }
            else {
                // A missing destination is not an error in itself: the method tries to create it,
                // along with any missing parent folders, and reports only a failed attempt.
                if(!Directory.Exists(m_outputFolder)) {
                    try {
                        Directory.CreateDirectory(m_outputFolder);
                    }
                    catch(Exception exc) {
                        // The message reads: caption, the path in brackets, a period, a newline,
                        // the exception caption, a colon, a newline, then the exception's message.
                        msgBuilder.AppendLine(string.Format("{0} [{1}].{2}{3}:{2}{4}",
                            Properties.Resources.BasicSettings_Could_not_create_required_output_folder, m_outputFolder, Environment.NewLine,
                            Properties.Resources.Exception_occurs, exc.Message));
                        isCorrect = false;
                    }
                }
            }

            // Zero passes; only a negative interval is reported.
            if(m_scanInterval < 0) {
                msgBuilder.AppendLine(Properties.Resources.BasicSettings_Folder_monitoring_interval_should_have);
                isCorrect = false;
            }

            if(string.IsNullOrWhiteSpace(m_includeFileFilter)) {
                msgBuilder.AppendLine(Properties.Resources.BasicSettings_Include_file_filter_is_not_defined);
                isCorrect = false;
            }

            // The include folder filter is required only when subfolders are scanned.
            if(m_includeSubFolders && string.IsNullOrWhiteSpace(m_includeFolderFilter)) {
                msgBuilder.AppendLine(Properties.Resources.BasicSettings_Include_folder_filter_is_not_defined);
                isCorrect = false;
            }

            // The same as includeFileFilter
            if(string.CompareOrdinal(m_excludeFileFilter, Properties.Resources.BasicSettings_IncludeFileFilter_default) == 0) {
                msgBuilder.AppendLine(Properties.Resources.BasicSettings_Exclude_file_filter_could_not_be_applied);
                isCorrect = false;
            }

            // Trim removes the newline left by the last AppendLine; when every rule passes the
            // message is empty.
            m_checkResultMsg = msgBuilder.ToString().Trim();
            return isCorrect;
        }
    }
}
