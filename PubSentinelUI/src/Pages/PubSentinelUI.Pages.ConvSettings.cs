/*
 * Combines a job's importer options and output options into one bindable object, and passes change
 * notifications from both into its own PropertyChanged. It can be built empty, from importer and
 * plugin data strings, or from a job whose stored Actions options overwrite matching importer
 * values by name. Only the two constructors that take data subscribe to the children and clear
 * m_initSettings; the parameterless one leaves it true, so that object never raises
 * PropertyChanged. IsCorrect checks custom image output paths and importer validity and builds a
 * combined message.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using pellenix.publisher.sentinel.system;
using PubSentinelUI.Helpers;
using System.Collections.Generic;


namespace PubSentinelUI.Pages {
    public class ConvSettings : INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name) {
            if(m_initSettings) return;
            var handler = PropertyChanged;
            if(handler != null) {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        // If true, do not fire PropertyChange
        bool m_initSettings = true;

        /// <summary>
        /// This initial instance is kept when the job constructor finds no action elements.
        /// </summary>
        private OutputOptions m_outputOptionses = new OutputOptions();
        private ImporterOptions m_importerOptions = new ImporterOptions();

        private string m_error;
        private bool m_isApplied;
        /// <summary>
        /// Rewritten by each CheckSettings run that gets past the null check on OutputOptions.
        /// </summary>
        public string m_checkResultMsg = string.Empty;

        /// <summary>
        /// The setter only swaps the reference. Subscriptions to PropertyChanged are made only in
        /// the constructors.
        /// </summary>
        public ImporterOptions ImporterOptions {
            get { return m_importerOptions; }
            set { m_importerOptions = value; }
        }

        public string Error {
            get { return m_error; }
            set { m_error = value; }
        }

        public OutputOptions OutputOptions {
            get { return m_outputOptionses; }
            set { m_outputOptionses = value; }
        }

        public bool IsApplied {
            get { return m_isApplied; }
            set { m_isApplied = value; }

        }

        public bool IsCorrect {
            get { return CheckSettings(); }
        }

        /// <summary>
        /// Detaches settingsUpdated from both child objects when this object is finalized.
        /// </summary>
        ~ConvSettings() {
            m_outputOptionses.PropertyChanged -= settingsUpdated;
            m_importerOptions.PropertyChanged -= settingsUpdated;
        }

        public String CheckResultMsg {
            get { return m_checkResultMsg; }
        }

        #region Constructors

        public ConvSettings() {
            m_error = String.Empty;
        }

        public ConvSettings(string importersData, string pluginsData) {
            m_error = String.Empty;
            m_importerOptions = new ImporterOptions(importersData);
            m_initSettings = false;
            m_outputOptionses = new OutputOptions(pluginsData);
            m_outputOptionses.PropertyChanged += settingsUpdated;
            m_importerOptions.PropertyChanged += settingsUpdated;
            m_initSettings = false;
        }

        /// <summary>
        /// Expects currJob.Settings to be non-null. When the job has no action elements,
        /// pluginsData is not used and the initializer's empty OutputOptions stays in place.
        /// </summary>
        public ConvSettings(SentinelJob currJob, string importersData, string pluginsData) {
            Error = String.Empty;
            m_isApplied = true;
            m_importerOptions = new ImporterOptions(importersData);
            // Stored options are applied only when the job has at least one of them; otherwise the
            // importer keeps the values parsed from importersData.
            if(currJob.Settings.Actions != null && currJob.Settings.Actions.HasElements && currJob.Settings.Actions.Options.Count > 0) {
                ApplyImporterValues(currJob.Settings.Actions.Options);
            }
            if(currJob.Settings.Actions != null && currJob.Settings.Actions.HasElements) {
                m_outputOptionses = new OutputOptions(currJob, pluginsData);
            }
            m_outputOptionses.PropertyChanged += settingsUpdated;
            m_importerOptions.PropertyChanged += settingsUpdated;
            m_initSettings = false;
        }
        #endregion

        /// <summary>
        /// Forwards the sender's ToString() as the property name, not e.PropertyName, so listeners
        /// see whatever text the child object produces.
        /// </summary>
        private void settingsUpdated(object sender, PropertyChangedEventArgs e) {
            OnPropertyChanged(sender.ToString());
        }

        /// <summary>
        /// For each stored option, every importer option with the same name (culture-aware
        /// CompareTo) gets its value. Names not found are ignored, and when a name repeats, the
        /// last stored entry wins.
        /// </summary>
        private void ApplyImporterValues(List<OptionTagWrapper> optionsList) {
            foreach(var importerOptionItem in optionsList) {
                foreach(ImporterOption option in m_importerOptions.ImporterOptionsList) {
                    if(importerOptionItem.Name.CompareTo(option.Name) == 0) {
                        option.Value = importerOptionItem.Value;
                    }
                }
            }

        }

        /// <summary>
        /// When OutputOptions is null the method returns true without touching the previous
        /// message.
        /// </summary>
        private bool CheckSettings() {
            if(OutputOptions == null) return true;
            var isCorrect = true;
            var msgBuilder = new StringBuilder();

            foreach(OutputImageOption option in m_outputOptionses.ImageOptionsList) {
                // Only paths the user chose are checked, and a missing folder is reported, not
                // created.
                if(option.IsDefaultPath == false && Directory.Exists(option.ImgPath) == false) {
                    msgBuilder.AppendLine(string.Format("{0} [{1}] {2}", Properties.Resources.ConvSettings_Selected_image_output_path_caption, option.ImgPath, Properties.Resources.ConvSettings_does_not_exist));
                    isCorrect = false;
                }
            }

            // The importer's own check runs only when there are importer options; its Error text
            // becomes one line of the message.
            if(ImporterOptions.ImporterOptionsList.Count > 0 && ImporterOptions.IsCorrect == false) {
                msgBuilder.AppendLine(this.ImporterOptions.Error);
                isCorrect = false;
            }

            m_checkResultMsg = msgBuilder.ToString().Trim();
            return isCorrect;
        }
    }
}
