using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using pellenix.publisher.sentinel.system;

namespace PubSentinelUI.Helpers {

    /// <summary>
    ///     Stores information about a particular action option.
    /// </summary>
    public class ActionOption : INotifyPropertyChanged {
        private string m_optName = string.Empty;
        private string m_optDispName = string.Empty;
        private OptionTypes m_optType;
        private object m_optDefaultValue = string.Empty;
        private string[] m_optDefaultValues;
        private string m_optDefaultOptions;
        private object m_optValue;
        private string m_optDescription = string.Empty;
        private string m_optKey = string.Empty;
        private bool m_optIsRequired;
        private string m_optGroup = string.Empty;
        /// <summary>
        /// Stays true until a constructor finishes, so filling fields raises no PropertyChanged.
        /// The empty constructor never clears it, so an option built that way never raises
        /// PropertyChanged.
        /// </summary>
        private bool m_initSettings = true;
        private bool m_isUpdated;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fires the PropertyChanged event once initialization is done.
        /// </summary>
        protected void OnPropertyChanged(string name) {
            if (m_initSettings) {
                return;
            }

            // The handler is copied to a local so a subscriber removed between the null check and
            // the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Gets Boolean value whether the value is default or was updated.
        /// </summary>
        /// <value>m_isUpdated : bool</value>
        public bool IsUpdated {
            get {
                // Only the string forms are compared, so an int 5 default and a string "5" value
                // count as not updated. Both values must be non-null.
                var diff = m_optDefaultValue.ToString().CompareTo(m_optValue.ToString()) == 0;
                return !diff;
            }
            set {
                m_isUpdated = value;
            }
        }

        /// <summary>
        /// Gets the string Description for this option.
        /// </summary>
        /// <value>m_optDescription : string</value>
        public string Description {
            get {
                return m_optDescription;
            }
        }

        /// <summary>
        /// Gets the Key of the option.
        /// </summary>
        /// <value>m_optKey : string</value>
        public string Key {
            get {
                return m_optKey;
            }
        }

        /// <summary>
        /// Gets the OptionType for this option.
        /// </summary>
        /// <value>m_optType : OptionTypes </value>
        public OptionTypes OptType {
            get {
                return m_optType;
            }
        }

        /// <summary>
        /// Boolean value set whether this option is required or not.
        /// </summary>
        /// <value>m_optIsRequired : bool</value>
        public bool IsRequired {
            get {
                return m_optIsRequired;
            }
        }

        /// <summary>
        /// Gets the Default Value for this option.
        /// </summary>
        /// <value>m_optDefaultValue : object</value>
        public object DefaultValue {
            get {
                return m_optDefaultValue;
            }
            set {
                m_optDefaultValue = value;
            }
        }

        /// <summary>
        /// Gets the Option Name.
        /// </summary>
        /// <value>m_optName : string</value>
        public string Name {
            get {
                return m_optName;
            }
            set {
                m_optName = value;
            }
        }

        /// <summary>
        /// Gets the Option Group.
        /// </summary>
        /// <value>m_optGroup : string</value>
        public string Group {
            get {
                return m_optGroup;
            }
        }

        /// <summary>
        /// Gets the Display Name of this option.
        /// </summary>
        /// <value>m_optDispName : string</value>
        public string DisplayName {
            get {
                return m_optDispName;
            }
            set {
                m_optDispName = value;
            }
        }

        /// <summary>
        /// Gets the array of Default Values.
        /// </summary>
        /// <value>m_optDefaultValues : string[]</value>
        public string[] DefaultValues {
            get {
                return m_optDefaultValues;
            }
            set {
                m_optDefaultValues = value;
            }
        }

        /// <summary>
        /// Gets the default options for this option.
        /// </summary>
        /// <value>m_optDefaultOptions : string</value>
        public string DefaultOptions {
            get {
                return m_optDefaultOptions;
            }
            set {
                m_optDefaultOptions = value;
            }
        }

        /// <summary>
        /// Gets and sets the Value of the option.
        /// </summary>
        /// <value>m_optValue : object</value>
        public object Value {
            get {
                return m_optValue;
            }
            set {
                // A null value is ignored. An assignment whose text equals the current value's
                // text is neither stored nor raised, so replacing int 3 with string "3" keeps the
                // int. A null current value is always replaced.
                if (value == null || (m_optValue != null && m_optValue.ToString().CompareTo(value.ToString()) == 0)) {
                    return;
                }

                m_optValue = value;
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public ActionOption() {
        }


        /// <summary>
        /// Initializes the Action Option using an xml element node.
        /// </summary>
        public ActionOption(XElement optionNode, bool setFactoryDefault) {
            // Set the option's properties to the supplied values
            string optDefVal = string.Empty;
            // Attribute names match case-insensitively and unknown attributes are ignored. A
            // repeated attribute overwrites the earlier one, and without "type" the field keeps
            // its default enum value.
            foreach (XAttribute attrib in optionNode.Attributes()) {
                switch (attrib.Name.LocalName.ToLowerInvariant()) {
                    case "name":
                        m_optName = attrib.Value;
                        break;
                    case "displayname":
                        m_optDispName = attrib.Value;
                        break;
                    case "required":
                        // An unparsable "required" leaves the field false, because TryParse sets
                        // its out value to false on failure.
                        bool.TryParse(attrib.Value, out m_optIsRequired);
                        break;
                    case "description":
                        m_optDescription = attrib.Value;
                        break;
                    case "key":
                        m_optKey = attrib.Value;
                        break;
                    case "type":
                        // Upper-casing lets "bool" or "Bool" match the upper-case enum names. Any
                        // unrecognised type falls back to STRING.
                        if (!Enum.TryParse(attrib.Value.ToUpperInvariant(), out m_optType)) {
                            m_optType = OptionTypes.STRING;
                        }
                        break;
                    case "options":
                        m_optDefaultOptions = attrib.Value;
                        break;
                    case "group":
                        m_optGroup = attrib.Value;
                        break;
                    case "defaultvalue":
                        optDefVal = attrib.Value;
                        break;
                }
            }

            // Conversion runs only after all attributes are read, so "defaultvalue" may come
            // before or after "type".
            switch (m_optType) {
                case OptionTypes.BOOL:
                    m_optValue = Activator.CreateInstance(typeof (Boolean));
                    m_optDefaultValue = Activator.CreateInstance(typeof(Boolean));
                    // Only the exact lower-case "true" yields true; "True" or "1" give false.
                    var tempVal = (string.CompareOrdinal(optDefVal, "true") == 0);
                    m_optDefaultValue = tempVal;
                    break;
                case OptionTypes.FLOAT:
                    m_optValue = Activator.CreateInstance(typeof (Single));
                    m_optDefaultValue = Activator.CreateInstance(typeof(float));
                    float outFloat;
                    // A missing or unparsable default becomes 0. Parsing uses the current culture.
                    m_optDefaultValue = float.TryParse(optDefVal, out outFloat) ? outFloat : 0.0f;
                    break;
                case OptionTypes.INT:
                    m_optValue = Activator.CreateInstance(typeof (int));
                    m_optDefaultValue = Activator.CreateInstance(typeof(int));
                    int outInt;
                    m_optDefaultValue = int.TryParse(optDefVal, out outInt) ? outInt : 0;
                    break;
                case OptionTypes.ENUM:
                    m_optDefaultValues = new string[] { string.Empty };
                    // Entries are separated by ';', so "A;B;C" gives three entries. ENUM options
                    // need the "options" attribute.
                    m_optDefaultValues = m_optDefaultOptions.Split(';');
                    m_optDefaultValue = optDefVal;
                    break;
                default:
                    m_optDefaultValue = optDefVal;
                    break;
            }
            // Every option read from XML starts at its default, so IsUpdated is false right after
            // construction.
            m_optValue = m_optDefaultValue;


            // From here on, Value changes raise PropertyChanged.
            m_initSettings = false;
        }


        /// <summary>
        /// Initializes the Action Option using an ExternTagWrapper.Option object.
        /// </summary>
        public ActionOption(KeyValuePair<string, ExternTagWrapper.Option> option) {
            // Unlike the XML constructor, the current value comes from the tag's own Value, so an
            // option can start out updated.
            m_optName = option.Key;
            m_optDispName = option.Value.DisplayName;
            m_optIsRequired = option.Value.Required;
            m_optDescription = option.Value.Description;
            m_optKey = option.Value.Key;

            if (!Enum.TryParse(option.Value.Type.ToUpperInvariant(), out m_optType)) {
                m_optType = OptionTypes.STRING;
            }

            m_optDefaultOptions = option.Value.Options;
            m_optGroup = option.Value.Group;

            switch (m_optType) {
                case OptionTypes.BOOL:
                    m_optValue = Activator.CreateInstance(typeof (Boolean));
                    m_optDefaultValue = Activator.CreateInstance(typeof(Boolean));
                    // Lower-casing first makes "True" count as true here, unlike the XML
                    // constructor. DefaultValue and Value must both be non-null.
                    m_optDefaultValue = (string.CompareOrdinal(option.Value.DefaultValue.ToLower(), "true") == 0);
                    m_optValue = (string.CompareOrdinal(option.Value.Value.ToLower(), "true") == 0);
                    break;
                case OptionTypes.FLOAT:
                    m_optValue = Activator.CreateInstance(typeof (Single));
                    m_optDefaultValue = Activator.CreateInstance(typeof(float));
                    float outFloat;
                    m_optDefaultValue = float.TryParse(option.Value.DefaultValue, out outFloat) ? outFloat : 0.0f;
                    // outFloat is reused; each TryParse overwrites it before it is read.
                    m_optValue = float.TryParse(option.Value.Value, out outFloat) ? outFloat : 0.0f;
                    break;
                case OptionTypes.INT:
                    m_optValue = Activator.CreateInstance(typeof (int));
                    m_optDefaultValue = Activator.CreateInstance(typeof(int));
                    int outInt;
                    m_optDefaultValue = int.TryParse(option.Value.DefaultValue, out outInt) ? outInt : 0;
                    m_optValue = int.TryParse(option.Value.Value, out outInt) ? outInt : 0;
                    break;
                case OptionTypes.ENUM:
                    m_optDefaultValues = new string[] { string.Empty };
                    // Same ';'-separated list as in the XML constructor. Options must be non-null
                    // for ENUM types.
                    m_optDefaultValues = m_optDefaultOptions.Split(';');
                    m_optDefaultValue = option.Value.DefaultValue;
                    m_optValue = option.Value.Value;
                    break;
                default:
                    m_optDefaultValue = option.Value.DefaultValue;
                    m_optValue = option.Value.Value;
                    break;
            }

            m_initSettings = false;
        }
    }
}
