/*
 * Code-behind for a WPF page that edits a job's advanced settings object, bound as the
 * DataContext, across three switchable panels: file options, publishing limits and schedule. The
 * constructor fills both combo boxes from enum values, loads the two tab styles and shows the
 * file-options panel. Tab MouseUp handlers record the chosen panel and call UpdateTabsStyles.
 * m_isInitialize stays true from construction until the Loaded event, so schedule handlers raised
 * while the page is being built do not write into the settings. The remaining handlers flip named
 * check controls and copy schedule picker values into the settings, turning the schedule-date
 * validation rule on or off.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using pellenix.publisher.sentinel.system;
using pellenix.publisher.sentinel.utils;
using PubSentinelUI.Helpers;
using PubSentinelUI.Strings;

namespace PubSentinelUI.Pages
{
    public partial class JobAdvanced
    {
        /// <summary>
        /// Selects which panel is shown; UpdateTabsStyles maps each value to exactly one tab and
        /// one panel.
        /// </summary>
        private enum AdvancedPanelType
        {
            FileOptions,
            PubLimits,
            Schedule
        }

        private AdvSettings m_pageSettings;
        /// <summary>
        /// True from the constructor until JobAdvancedLoaded; the time-picker handler and both
        /// schedule radio handlers return early while it is set, so events fired during
        /// InitializeComponent and initial binding leave the settings untouched.
        /// </summary>
        private bool m_isInitialize;
        private AdvancedPanelType m_selectedPanel;
        private Style m_tabNormalStyle;
        private Style m_tabSelectedStyle;

        public AdvSettings PageSettings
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

        public JobAdvanced(AdvSettings advanceSettings, bool isUpdate, IHelpControl helpControl)
            : base(helpControl)
        {
            m_isInitialize = true;
            // A null argument is replaced by a default AdvSettings, so the rest of the page never
            // has to check m_pageSettings for null.
            m_pageSettings = advanceSettings ?? new AdvSettings();
            InitializeComponent();
            m_pageSettings.IsApplied = true;

            DataContext = m_pageSettings;
            // The time picker is set in code from ScheduleTime; its ValueChanged handler ignores
            // this because m_isInitialize is still true.
            scheduleTimePicker.TimeSpanValue = m_pageSettings.ScheduleTime;
            appendCombobox.ItemsSource = Enum.GetValues(typeof(ValueTagType));
            scheduleFrequency.ItemsSource = Enum.GetValues(typeof(FrequencyTagValue));
            // FindResource throws when a key cannot be found, so both navigation styles must exist
            // in the page's or application's resources.
            m_tabNormalStyle = (Style)FindResource("Level4Navigation");
            m_tabSelectedStyle = (Style)FindResource("Level4NavigationSelected");
            m_selectedPanel = AdvancedPanelType.FileOptions;
            UpdateTabsStyles();
            // During construction the date rule is enabled only for an update; JobAdvancedLoaded
            // later enables it whatever isUpdate was.
            UpdateValidationRules(isUpdate);
        }

        /// <summary>
        /// Update validation rules by validation situations
        /// </summary>
        /// <param name="isUpdate">is it update scenario?</param>
        private void UpdateValidationRules(bool isUpdate)
        {
            scheduleDateValidationRule.IsEnabled = isUpdate;
        }

        private void AppendComboboxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only VirtualDirCustom shows the text box; any other choice hides it and clears the
            // custom text so no stale value stays in the settings. Hidden, unlike Collapsed, keeps
            // the box's layout space.
            if (m_pageSettings.AppendToPublished == ValueTagType.VirtualDirCustom)
            {
                //display custom Textbox
                appendTextBox.Visibility = Visibility.Visible;
            }
            else
            {
                //undisplay custom Textbox
                appendTextBox.Visibility = Visibility.Hidden;
                m_pageSettings.AppendToPublishedCustom = String.Empty;
            }
        }

        private void JobAdvancedLoaded(object sender, RoutedEventArgs e)
        {
            UpdateValidationRules(true);
            m_isInitialize = false;
        }

        private void RunScheduleRadioBtnChecked(object sender, RoutedEventArgs e)
        {
            // Set before the initialization check, so checking this radio button enables the rule
            // even while the page is being built.
            scheduleDateValidationRule.IsEnabled = true;
            if (m_isInitialize)
            {
                return;
            }
            // An unset date is held as DateTime.MinValue.Date; the picker then defaults to now,
            // and UpdateSource pushes the picker's date into the bound property so the rule
            // validates it.
            if (m_pageSettings.ScheduleDate == DateTime.MinValue.Date)
            {
                scheduleDatePicker.SelectedDate = DateTime.Now;
            }
            scheduleDatePicker.GetBindingExpression(DatePicker.SelectedDateProperty).UpdateSource();
        }

        private void RunScheduleRadioBtnUnchecked(object sender, RoutedEventArgs e)
        {
            if (m_isInitialize)
            {
                return;
            }
            // Leaving schedule mode keeps the picker's date if one is chosen, otherwise stores
            // now, then copies the time of day and frequency.
            if ((scheduleDatePicker.SelectedDate != null) && (scheduleDatePicker.SelectedDate != DateTime.MinValue))
            {
                m_pageSettings.ScheduleDate = scheduleDatePicker.SelectedDate.Value;
            }
            else
            {
                m_pageSettings.ScheduleDate = DateTime.Now;
            }
            if (scheduleTimePicker.DateTimeValue != null)
            {
                m_pageSettings.ScheduleTime = scheduleTimePicker.DateTimeValue.Value.TimeOfDay;
            }
            // SelectedItem holds a boxed FrequencyTagValue because ItemsSource was filled from
            // Enum.GetValues in the constructor.
            m_pageSettings.Frequency = (FrequencyTagValue)scheduleFrequency.SelectedItem;
        }

        private void AppendTextBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            m_pageSettings.AppendToPublishedCustom = appendTextBox.Text;
        }

        private void RunAsapRadioBtnChecked(object sender, RoutedEventArgs e)
        {
            //reset validation rules
            scheduleDateValidationRule.IsEnabled = false;
            // Pushes the date again with the rule switched off, so the binding is re-validated
            // without the schedule-date check.
            scheduleDatePicker.GetBindingExpression(DatePicker.SelectedDateProperty).UpdateSource();
        }

        private void scheduleTimePicker_ValueChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            if (m_isInitialize)
            {
                return;
            }
            // Only the time-of-day part is stored; the date part of the picker's DateTime is
            // dropped.
            if (scheduleTimePicker.DateTimeValue != null)
            {
                m_pageSettings.ScheduleTime = scheduleTimePicker.DateTimeValue.Value.TimeOfDay;
            }
        }

        private void PreserveExtension_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The toggle maps null to true, true to false and false to true, so a third, unset
            // state always becomes checked.
            preserveExtension.IsChecked = !preserveExtension.IsChecked ?? true;
        }

        private void OverwriteExisting_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            overwriteExisting.IsChecked = !overwriteExisting.IsChecked ?? true;
        }

        private void m_pubLimitsTab_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_selectedPanel = AdvancedPanelType.PubLimits;
            UpdateTabsStyles();
        }

        private void m_fileOptionsTab_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_selectedPanel = AdvancedPanelType.FileOptions;
            UpdateTabsStyles();
        }

        private void TimeLimit_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            timeLimit.IsChecked = !timeLimit.IsChecked ?? true;
        }

        private void MemoryLimit_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            memoryLimit.IsChecked = !memoryLimit.IsChecked ?? true;
        }

        private void RunOnlyOnce_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            runOnlyOne.IsChecked = !runOnlyOne.IsChecked ?? true;
        }

        private void RunAsap_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Assigning false to a radio button unchecks it without checking the other radio
            // button.
            runASAPRadioBtn.IsChecked = !runASAPRadioBtn.IsChecked ?? true;
        }

        private void RunSchedule_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            runScheduleRadioBtn.IsChecked = !runScheduleRadioBtn.IsChecked ?? true;
        }

        private void m_pubScheduleTab_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_selectedPanel = AdvancedPanelType.Schedule;
            UpdateTabsStyles();
        }

        /// <summary>
        /// Every tab is reset to the normal style and every panel collapsed first, then only the
        /// selected pair is highlighted and shown, so exactly one panel is visible after each call.
        /// </summary>
        private void UpdateTabsStyles()
        {
            m_fileOptionsTab.Style = m_tabNormalStyle;
            m_publishingLimitsTab.Style = m_tabNormalStyle;
            m_ScheduleTab.Style = m_tabNormalStyle;
            m_fileOptionsPanel.Visibility = Visibility.Collapsed;
            m_pubLimitsPanel.Visibility = Visibility.Collapsed;
            m_schedulePanel.Visibility = Visibility.Collapsed;

            switch (m_selectedPanel)
            {
                case AdvancedPanelType.FileOptions:
                    m_fileOptionsTab.Style = m_tabSelectedStyle;
                    m_fileOptionsPanel.Visibility = Visibility.Visible;
                    break;
                case AdvancedPanelType.PubLimits:
                    m_publishingLimitsTab.Style = m_tabSelectedStyle;
                    m_pubLimitsPanel.Visibility = Visibility.Visible;
                    break;
                case AdvancedPanelType.Schedule:
                    m_ScheduleTab.Style = m_tabSelectedStyle;
                    m_schedulePanel.Visibility = Visibility.Visible;
                    break;
            }
        }
    }
}
