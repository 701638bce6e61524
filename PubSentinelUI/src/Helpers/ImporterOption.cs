/*
 * Builds one importer option from an XML element and wraps it for data binding. ImporterOption
 * reads the node's attributes and an optional namespaced description child. It converts the value
 * text to a bool, float, int or string according to the declared type, and can take that parsed
 * value as its default. ImporterDependencyPropertyInfo holds one option and forwards reads and
 * writes to it, recomputing and announcing IsUpdated whenever Value is set. The option's own
 * change notifications stay silent until the XML constructor has finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.ComponentModel;

namespace PubSentinelUI.Helpers
{
    /// <summary>
    /// Binding wrapper over one ImporterOption; every read goes to the option, and writing Value
    /// also refreshes IsUpdated.
    /// </summary>
    public class ImporterDependencyPropertyInfo : IDependencyPropertyInfo, INotifyPropertyChanged
    {
        private readonly ImporterOption m_element;

        public ImporterDependencyPropertyInfo( ImporterOption element)
        {
            m_element = element;
        }

        #region Implementation of IDependencyPropertyInfo

        public OptionTypes PropertyType
        {
            get { return m_element.OptType; }
        }

        public string DisplayName
        {
            get { return m_element.DisplayName; }
        }

        public string OptName
        {
            get{ return m_element.Name;}
        }

        public string DefaultValue
        {
            get { return m_element.DefaultValue.ToString(); }
        }

        public object Value
        {
            get { return m_element.Value; }
            set
            {
                 m_element.Value = value;
                 // After the option takes the value, the string forms of default and current value
                 // are compared; e.g. default 5 and new value 7 give IsUpdated true, whose setter
                 // raises PropertyChanged.
                 IsUpdated = !m_element.DefaultValue.ToString().CompareTo(m_element.Value.ToString()).Equals(0);
            }
        }

        public string Description
        {
            // An empty or whitespace-only description becomes null, so bound views can treat it as
            // absent.
            get { return !string.IsNullOrWhiteSpace(m_element.Description) ? m_element.Description : null; }
        }

        public bool IsUpdated
        {
            // Reads the option's flag, which the option derives from its default and current
            // value.
            get { return  m_element.IsUpdated; }
            set 
            {
                m_element.IsUpdated = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsUpdated"));
                }
            }
        }

        public string AppliedImporter
        {
            get { return !string.IsNullOrWhiteSpace(m_element.AppliedImporter) ? m_element.AppliedImporter : null; }
        }

        #endregion

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }

    public class ImporterOption : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Returns without raising anything while m_initSettings is true, so assignments during
        /// construction stay silent.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (m_initSettings)
                return;

            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #region Datamember

        /// <summary>
        /// XML namespace of the description child element that the constructor looks up.
        /// </summary>
        private readonly XNamespace ns = "http://www.pellenix.com/namespaces/importers";

        private string m_optName = string.Empty;
        private string m_optDispName = string.Empty;
        private object m_optDefaultValue = string.Empty;

        private OptionTypes m_optType;
        private string[] m_optDefaultValues;
        private object m_optValue;
        private string m_optDescription = string.Empty;

        private bool m_isUpdated;
        private List<string> m_importers = new List<string>();

        /// <summary>
        /// True until the XML constructor finishes; an instance made with the parameterless
        /// constructor keeps it true, so OnPropertyChanged raises nothing for it.
        /// </summary>
        private Boolean m_initSettings = true;

        #endregion

        #region properties

        public OptionTypes OptType
        {
            get { return m_optType; }
        }

        public List<string> Importers
        {
            get { return m_importers; }
            set { m_importers = value; }
        }

        public string AppliedImporter
        {
            get
            {
                var list = new StringBuilder();
                // Builds " name," per importer, then trims the first space and last comma and adds
                // a period; e.g. A and B give " A, B," and then "A, B.". It needs at least one
                // importer name.
                list.Append(m_importers.Aggregate(list.ToString(), (current, importerName) => current + string.Format(" {0},", importerName)));
                list.Remove(0, 1);
                return list.Remove(list.Length-1, 1)+".";
            }
        }

        public bool IsUpdated
        {
            // Derived, not stored: compares ToString of default and value, so a boxed int 0 and
            // the string "0" count as equal.
            get{ return !(m_optDefaultValue.ToString().CompareTo(m_optValue.ToString()).Equals(0));}
            set { m_isUpdated = value; }
        }

        public string Description
        {
            get { return m_optDescription; }
        }

        public object DefaultValue
        {
            get { return m_optDefaultValue; }
            set { m_optDefaultValue = value; }
        }

        public string Name
        {
            get { return m_optName; }
            set { m_optName = value; }
        }

        public string DisplayName
        {
            get { return m_optDispName; }
            set { m_optDispName = value; }
        }

        public string[] DefaultValues
        {
            get { return m_optDefaultValues; }
            set { m_optDefaultValues = value; }
        }

        public object Value
        {
            get { return m_optValue; }
            set
            {
                // Null is ignored, and so is a value whose text equals the current value's, so no
                // event fires for either.
                if ((value == null) || 
                    (m_optValue != null && m_optValue.ToString().CompareTo(value.ToString()).Equals(0)))
                    return;

                m_optValue = value;
                OnPropertyChanged("Value");
            }
        }

        #endregion

        public ImporterOption(XElement optionNode, bool setFactoryDefault, string importerName)
        {
            var optValue = string.Empty;
            var optDefValues = string.Empty;
            foreach (var atr in optionNode.Attributes())
            {
                // Attribute names are matched case-insensitively, and attributes with other names
                // are skipped.
                switch (atr.Name.LocalName.ToLowerInvariant())
                {
                    case "name":
                        m_optName = atr.Value;
                        break;
                    case "displayname":
                        m_optDispName = atr.Value;
                        break;
                    case "description":
                        m_optDescription = atr.Value;
                        break;
                    case "type":
                        // The type text is upper-cased before parsing; text that names no
                        // OptionTypes member falls back to STRING.
                        if (!Enum.TryParse(atr.Value.ToUpperInvariant(), out m_optType))
                        {
                            m_optType = OptionTypes.STRING;
                        }
                        break;
                    case "value":
                        optValue = atr.Value;
                        break;
                    case "options":
                        optDefValues = atr.Value;
                        break;
                }
            }

            if ( optionNode.HasElements )
            {
                // When the node has child elements, the namespaced description child replaces the
                // attribute description, or empties it if that child is missing.
                m_optDescription = (optionNode.Element(ns + "description") != null) ? optionNode.Element(ns + "description").Value : string.Empty;
            }

            switch (m_optType)
            {
                case OptionTypes.BOOL :
                    {
                        m_optValue = Activator.CreateInstance(typeof (bool));
                        // Culture-aware, case-sensitive comparison, so only the exact text "true"
                        // yields true and "True" yields false.
                        m_optValue = (optValue.CompareTo("true") == 0);
                        break;
                    }
                case OptionTypes.FLOAT :
                    {
                        m_optValue = Activator.CreateInstance(typeof(float));
                        // Unparsable or missing text becomes 0.0f; parsing follows the current
                        // culture.
                        m_optValue = (float.TryParse(optValue,out var res)) ? res : 0.0f;
                        break;
                    }
                case OptionTypes.INT :
                    {
                        m_optValue = Activator.CreateInstance(typeof(int));
                        // Only INT sets a typed default of 0 here; other types keep an empty
                        // string default unless setFactoryDefault replaces it.
                        m_optDefaultValue = Activator.CreateInstance(typeof(int));
                        m_optValue = (int.TryParse(optValue, out var res)) ? res : 0;
                        break;
                    }
                case OptionTypes.ENUM :
                    {
                        m_optDefaultValues = new[] {string.Empty};
                        // Options are split on semicolons, e.g. "a;b;c" gives three entries, while
                        // empty text gives one empty entry; the value stays a string.
                        m_optDefaultValues = optDefValues.Split(';');
                        m_optValue = optValue;
                        break;
                    }
                default :
                    {
                        m_optValue = optValue;
                        break;
                    }
            }

            // Taking the parsed value as the default makes IsUpdated start out false.
            if (setFactoryDefault)
            {
                m_optDefaultValue = m_optValue;
            }

            m_importers.Add(importerName);

            // From here on, Value changes raise PropertyChanged.
            m_initSettings = false;
        }

        /// <summary>
        /// Default Constructor needed for Serialization
        /// </summary>
        public ImporterOption()
        {
        }
    }
}
