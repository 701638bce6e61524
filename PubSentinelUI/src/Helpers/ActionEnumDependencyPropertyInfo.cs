/*
 * Adapts an ActionOption whose choices are listed in DefaultValues to IDependencyPropertyInfo for
 * an enum editor. It always reports ENUM, exposes the default as text, and builds a runtime enum
 * type from the choices. Reads pass through to the wrapped option, and writes land on it.
 */
using System;
using System.ComponentModel;

namespace PubSentinelUI.Helpers {
    public class ActionEnumDependencyPropertyInfo : IDependencyPropertyInfo {
        private readonly ActionOption m_element;
        public event PropertyChangedEventHandler PropertyChanged;

        public ActionEnumDependencyPropertyInfo(ActionOption element) {
            m_element = element;
        }

        /// <summary>
        /// Returns enumerable from options.
        /// </summary>
        public Type PropertyEnumType {
            get {
                // Each read calls EnumCreator.Create, so every access builds a new dynamic
                // assembly and returns a distinct Type, and blank choices get no literal.
                return EnumCreator.Create(m_element.DefaultValues);
            }
        }
        public OptionTypes PropertyType {
            get {
                return OptionTypes.ENUM;
            }
        }
        public string Group {
            get {
                return m_element.Group;
            }
        }
        public string DefaultValue {
            get {
                return m_element.DefaultValue.ToString();
            }
        }
        public bool IsRequired {
            get {
                return m_element.IsRequired;
            }
        }
        public string DisplayName {
            get {
                return m_element.DisplayName;
            }
        }
        public string Name {
            get {
                return m_element.Name;
            }
        }
        public string Description {
            get {
                return string.IsNullOrWhiteSpace(m_element.Description) ? null : m_element.Description;
            }
        }
        public bool IsUpdated {
            get {
                return m_element.IsUpdated;
            }
            set {
                m_element.IsUpdated = value;

                if (PropertyChanged != null) {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsUpdated"));
                }
            }
        }

        public object Value {
            get {
                return m_element.Value;
            }
            set {
                m_element.Value = value;
                // Unlike the non-enum wrapper, this setter raises no "Value" notification. Only
                // the IsUpdated setter raises "IsUpdated", with the flag true when the default's
                // text differs from the stored value's text.
                IsUpdated = !(m_element.DefaultValue.ToString().CompareTo(m_element.Value.ToString()) == 0);
            }
        }
    }
}
