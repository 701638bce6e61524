/*
 * Holds one publisher plugin action for the UI: its assembly and class name, description, help
 * syntax, execution time, enabled flag and a sortable list of ActionOption entries. An instance is
 * built from one of four sources: nothing, plain strings, a plugin XML element, or an
 * ExternTagWrapper. Every constructor clears m_initSettings as its last step, so property changes
 * are reported only after that point. Option objects raise PropertyChanged into OnPropertyChanged,
 * which re-raises it from this object. The XML-tagged name and description properties go blank
 * when the action is disabled, and ToExtern or ToExternWithoutCheck turn the action back into an
 * ExternTagWrapper with one entry per option.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Xml.Linq;
using System.Xml.Serialization;
using pellenix.publisher.system;
using pellenix.publisher.sentinel.system;
using PubSentinelUI.Helpers;
using PubSentinelUI.Properties;

namespace PubSentinelUI.Pages
{
    /// <summary>
    /// Class store plugin data
    /// </summary>
    public class ActionData : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Stays true until a constructor finishes, so setter calls made while loading raise no
        /// PropertyChanged.
        /// </summary>
        bool m_initSettings = true; 
        String m_assemblyName = String.Empty;
        String m_actionName = String.Empty;
        String m_actionDescription = String.Empty;
        String m_actionSyntax = String.Empty;
        bool m_isEnabled;
        bool m_isVisible;
        ActionBase.ExecutionTime m_executionTime;
        String m_error;

        /// <summary>
        /// Namespace for the options, helpSyntax and option elements read in GetOptions; the plugin
        /// node's own attributes are read without a namespace.
        /// </summary>
        readonly XNamespace m_pc = "http://pubcore.example/namespaces/pubcore";

        #endregion //Fields

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Shared handler for this object's setters and for option events. The property name passed
        /// on is sender.ToString(), which is why the setters pass their property name as the sender
        /// and null as the args. The incoming args are never used.
        /// </summary>
        protected void OnPropertyChanged(Object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (m_initSettings)
                return;

            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(sender.ToString()));
        }

        #endregion //Events

        #region Constructors

        public ActionData()
        {
            m_actionOptionsList = new SortableObservableCollection<ActionOption>(new List<ActionOption>());
            
            foreach (var actionOption in m_actionOptionsList)
            {
                actionOption.PropertyChanged += OnPropertyChanged;
            }

            m_executionTime = ActionBase.ExecutionTime.AllEmails;

            m_initSettings = false;
        }

        public ActionData(String assemblyName, String actionName, String actionExecTime)
        {
            m_actionOptionsList = new SortableObservableCollection<ActionOption>(new List<ActionOption>());
            
            foreach (var actionOption in m_actionOptionsList)
            {
                actionOption.PropertyChanged += OnPropertyChanged;
            }

            ActionBase.ExecutionTime exTime;
            // Case-insensitive parse, e.g. "allemails" gives AllEmails; an unknown or null string
            // falls back to AllEmails.
            m_executionTime = Enum.TryParse(actionExecTime, true, out exTime) ? exTime : ActionBase.ExecutionTime.AllEmails;
            m_assemblyName = assemblyName;
            m_actionName = actionName;

            m_initSettings = false;
        }

        /// <summary>
        /// Needs both "assembly" and "class" attributes; otherwise all fields keep their defaults
        /// and the option list stays empty. Any exception during parsing
        /// is swallowed and leaves the object partly filled.
        /// </summary>
        public ActionData(XElement pluginNode)
        {
            m_actionOptionsList = new SortableObservableCollection<ActionOption>(new List<ActionOption>());
            try
            {
                if (pluginNode.Attribute(XName.Get("assembly")) != null && pluginNode.Attribute(XName.Get("class")) != null)
                {
                    XAttribute descr = pluginNode.Attribute(XName.Get("description"));
                    if (descr != null)
                        m_actionDescription = descr.Value;

                    if (pluginNode.Attribute(XName.Get("assembly")) != null)
                        m_assemblyName = pluginNode.Attribute(XName.Get("assembly")).Value;

                    if (pluginNode.Attribute(XName.Get("class")) != null)
                        m_actionName = pluginNode.Attribute(XName.Get("class")).Value;

                    // TryParse writes straight into m_isVisible, and any text other than
                    // true/false in any case leaves it false; this is the only place the class
                    // sets m_isVisible.
                    if (pluginNode.Attribute(XName.Get("isVisible")) != null)
                        Boolean.TryParse(pluginNode.Attribute(XName.Get("isVisible")).Value, out m_isVisible);

                    if (pluginNode.Attribute(XName.Get("class")) != null)
                        m_actionName = pluginNode.Attribute(XName.Get("class")).Value;

                    // Reached only when both attributes exist; otherwise m_executionTime keeps the
                    // enum's default value.
                    m_executionTime = ActionBase.ExecutionTime.AllEmails;
                    // GetOptions also fills m_actionSyntax from helpSyntax as a side effect.
                    m_actionOptionsList = GetOptions(pluginNode);
                    foreach (var actionOption in m_actionOptionsList)
                    {
                        // Subscribed after parsing so that edits to options bubble up through
                        // OnPropertyChanged.
                        actionOption.PropertyChanged += OnPropertyChanged;
                    }
                }
            }
            catch (Exception) { }

            m_initSettings = false;
        }

        public ActionData(ExternTagWrapper sentinelAction)
        {
            m_assemblyName = sentinelAction.AssemblyValue;
            m_actionName = sentinelAction.AssemblyClass;
            m_actionOptionsList = new SortableObservableCollection<ActionOption>(new List<ActionOption>());
            ActionBase.ExecutionTime exTime;
            // Case-sensitive parse with no fallback: an unmatched When leaves m_executionTime at
            // the enum's default value, unlike the string constructor, which falls back to
            // AllEmails.
            if (Enum.TryParse(sentinelAction.When, out exTime))
                m_executionTime = exTime;

            // Each extern option becomes a new ActionOption in the wrapper's order; description
            // and help syntax stay empty on this path.
            foreach (var option in sentinelAction.Options)
            {
                ActionOption actionOption = new ActionOption(option);
                m_actionOptionsList.Add(actionOption);
            }
            foreach (var actionOption in m_actionOptionsList)
            {
                actionOption.PropertyChanged += OnPropertyChanged;
            }

            m_initSettings = false;
        }
        #endregion //Constructors

        #region Properties

        SortableObservableCollection<ActionOption> m_actionOptionsList;
        /// <summary>
        /// Replacing the list through this setter raises no PropertyChanged and does not subscribe
        /// to the new options' events.
        /// </summary>
        public SortableObservableCollection<ActionOption> ActionOptionsList
        {
            get
            {
                return m_actionOptionsList;
            }
            set
            {                
                m_actionOptionsList = value;
            }
        }                

        /// <summary>
        /// True while Error is null or empty; the class never assigns Error itself.
        /// </summary>
        public bool IsCorrect
        {
            get
            {
                return String.IsNullOrEmpty(Error);
            }
        }

        /// <summary>
        /// Reads m_actionOptionsList directly, so a list replaced via ActionOptionsList is the one
        /// counted.
        /// </summary>
        public bool HasOptions
        {
            get
            {
                return (m_actionOptionsList.Count > 0);
            }
        }

        public String Error
        {
            get
            {
                return m_error;
            }
            set
            {
                m_error = value;
            }
        }
        
        public bool IsVisible
        {
            get { return m_isVisible; }
        }

        public bool IsEnabled
        {
            get
            {
                return m_isEnabled;
            }
            set
            {
                // Equal values return early so that bindings are not notified when nothing
                // changed.
                if (m_isEnabled == value)
                    return;

                m_isEnabled = value;
                this.OnPropertyChanged("IsEnabled", null);
            }
        }

        [XmlIgnore]
        public ActionBase.ExecutionTime ExecutionTime
        {
            get
            {
                return m_executionTime;
            }
            set
            {
                if (m_executionTime == value)
                    return;

                m_executionTime = value;
                this.OnPropertyChanged("ExecutionTime", null);
            }
        }

        /// <summary>
        /// Serialized copy of ExecutionTime; unlike the name and description XML properties, it
        /// keeps its value when the action is disabled.
        /// </summary>
        [XmlElement("ExecutionTime")]
        public ActionBase.ExecutionTime ExecutionTimeXML
        {
            get
            {
                return m_executionTime;              
            }
        }

        [XmlIgnore]
        public String AssemblyName
        {
            get
            {
                return m_assemblyName;
            }
            set
            {
                // A null value is ignored and the old name kept; CompareTo is culture-sensitive,
                // unlike the ordinal comparison used for ActionDescription.
                if (value == null || m_assemblyName.CompareTo(value) == 0)
                    return;

                m_assemblyName = value;
                this.OnPropertyChanged("AssemblyName", null);
            }
        }

        /// <summary>
        /// Serializer-facing view: a disabled action writes an empty AssemblyName while
        /// AssemblyName itself keeps the real value. ActionNameXML and ActionDescriptionXML follow
        /// the same rule.
        /// </summary>
        [XmlElement("AssemblyName")]
        public String AssemblyNameXML
        {
            get
            {
                if (!m_isEnabled)                
                    return String.Empty;                
                
                return m_assemblyName;
            }
        }

        [XmlIgnore]
        public String ActionName
        {
            get
            {
                return m_actionName;
            }
            set
            {
                if (value == null || m_actionName.CompareTo(value) == 0)
                    return;

                m_actionName = value;
                this.OnPropertyChanged("ActionName", null);
            }
        }

        [XmlIgnore]
        public String ActionDisplayName
        {
            get
            {
                // Strips the plugin namespace prefix for display, e.g.
                // "pellenix.publisher.plugins.Zip" shows as "Zip".
                return m_actionName.Replace("pellenix.publisher.plugins.", String.Empty);
            }
        }

        [XmlElement("ActionName")]
        public String ActionNameXML
        {
            get
            {
                if (!m_isEnabled)
                    return String.Empty;                

                return m_actionName;
            }
        }

        [XmlIgnore]
        public String ActionDescription
        {
            get
            {
                return m_actionDescription;
            }
            set
            {
                if (value == null || string.CompareOrdinal(m_actionDescription, value) == 0)
                    return;

                m_actionDescription = value;
                this.OnPropertyChanged("ActionDescription", null);
            }
        }

        /// <summary>
        /// Read-only, and filled only by GetOptions from a helpSyntax element, so it is empty for
        /// actions not built from plugin XML.
        /// </summary>
        public String ActionSyntax
        {
            get
            {
                return m_actionSyntax;
            }
        }

        [XmlElement("ActionDescription")]
        public String ActionDescriptionXML
        {
            get
            {
                if (!m_isEnabled)
                    return String.Empty;

                return m_actionDescription;
            }
        }

        #endregion //Properties

        #region Methods

        #region Private
        /// <summary>
        /// Builds a fresh list and records helpSyntax into m_actionSyntax; with no options element
        /// it returns an empty list and leaves the syntax unchanged.
        /// </summary>
        private SortableObservableCollection<ActionOption> GetOptions(XElement pluginNode)
        {            
            SortableObservableCollection<ActionOption> optionList = new SortableObservableCollection<ActionOption>(new List<ActionOption>());
            var optionsNode = pluginNode.Element(m_pc + "options");                       
            if (optionsNode != null)
            {
                XElement syntaxNode = optionsNode.Element(m_pc + "helpSyntax");
                if (syntaxNode != null)
                {
                    m_actionSyntax = syntaxNode.Value;
                }
                // Descendants matches option elements at any depth below options, not only direct
                // children; each one becomes an ActionOption in document order.
                foreach (var optionNode in optionsNode.Descendants(m_pc + "option"))
                {
                    ActionOption option = new ActionOption(optionNode, true);
                    optionList.Add(option);
                }
            }
            return optionList;
        }

        #endregion //Private

        #region Public

        /// <summary>
        /// resets action option to default
        /// </summary>
        public bool Reset()
        {
            // Restores every option whose IsUpdated is set to its DefaultValue and reports whether
            // any were restored, e.g. three options with one edited gives true, and none edited
            // gives false with nothing changed.
            bool result = false;
            foreach (ActionOption option in ActionOptionsList)
            {
                if (option.IsUpdated)
                {
                    option.Value = option.DefaultValue;
                    result = true;
                }
            }
            return result;
        }

        public ExternTagWrapper ToExtern(ActionBase.ExecutionTime when)
        {
            ExternTagWrapper result = null;
            // Gives null instead of a wrapper when the action is disabled or Error is non-empty,
            // so callers must handle null.
            if (IsEnabled && IsCorrect)
            {
                result = ToExternWithoutCheck(when);
            }
            return result;            
        }

        /// <summary>
        /// The extern form of the action and its options, whether or not it is enabled and correct.
        /// </summary>
        public ExternTagWrapper ToExternWithoutCheck(ActionBase.ExecutionTime when)
        {
            // Built from the live properties rather than the XML ones, so the names are kept even
            // when the action is disabled.
            ExternTagWrapper result = new ExternTagWrapper(when, ActionName, AssemblyName);
            result.OptionsHelpSyntax = ActionSyntax;
            foreach (ActionOption option in ActionOptionsList)
            {
                ExternTagWrapper.Option extOption = new ExternTagWrapper.Option();
                // Null default and current values become empty strings; other values go through
                // ToString.
                extOption.DefaultValue = option.DefaultValue != null ? option.DefaultValue.ToString() : String.Empty;
                extOption.Description = option.Description;
                extOption.DisplayName = option.DisplayName;
                extOption.Key = option.Key;
                extOption.Options = option.DefaultOptions;
                extOption.Required = option.IsRequired;
                extOption.Group = option.Group;
                // Type is the OptType member name in lower case.
                extOption.Type = option.OptType.ToString().ToLowerInvariant();
                extOption.Value = option.Value != null ? option.Value.ToString() : String.Empty;
                // Options are keyed by Name, while Key is carried separately inside each option.
                result.AddOption(option.Name, extOption);
            }
            return result;
        }

        #endregion //Public

        #endregion //Methods               
    }
}
