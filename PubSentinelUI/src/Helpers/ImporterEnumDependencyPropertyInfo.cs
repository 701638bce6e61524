/*
 * Adapts an ImporterOption into an enum-typed option entry for the UI. Most values are read
 * straight from the wrapped option, and Value and IsUpdated are written back into it. Setting
 * Value recomputes IsUpdated by comparing the string forms of the value and the default, and that
 * change is announced through PropertyChanged.
 */
using System.ComponentModel;
using PubSentinelUI.Properties;

namespace PubSentinelUI.Helpers
{
    public class ImporterEnumDependencyPropertyInfo : IDependencyPropertyInfo, INotifyPropertyChanged
    {
        private readonly ImporterOption m_element;

        public ImporterEnumDependencyPropertyInfo(ImporterOption element)
        {
            m_element = element;
        }

        public OptionTypes PropertyType { get { return OptionTypes.ENUM; } }

        /// <summary>
        /// Builds the enum type from the option's DefaultValues on every read.
        /// </summary>
        public System.Type PropertyEnumType { get { return EnumCreator.Create(m_element.DefaultValues); } }

        public string OptName { get { return m_element.Name; } }

        public string DefaultValue { get { return m_element.DefaultValue.ToString(); } }

        public string DisplayName { get { return m_element.DisplayName; } }

        /// <summary>
        /// Blank or whitespace-only text is turned into null, as it is for AppliedImporter below.
        /// </summary>
        public string Description { get { return string.IsNullOrWhiteSpace(m_element.Description) ? null : m_element.Description; } }

        public string AppliedImporter { get { return string.IsNullOrWhiteSpace(m_element.AppliedImporter) ? null : m_element.AppliedImporter; } }

        public bool IsUpdated
        {
            get { return m_element.IsUpdated; }
            set
            {
                m_element.IsUpdated = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsUpdated"));
                }
            }
        }

        public object Value
        {
            get { return m_element.Value; }
            set
            {
                m_element.Value = value;
                // For example, a default of First and a new value of Second compare unequal, so
                // IsUpdated becomes true; setting First back clears it again.
                IsUpdated = m_element.DefaultValue.ToString().CompareTo(m_element.Value.ToString()) != 0;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

    }
}
