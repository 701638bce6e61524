/*
 * Adapts an ActionOption to IDependencyPropertyInfo so a property editor can bind to it. Every
 * property reads straight through to the wrapped option. Writes to Value or IsUpdated are stored
 * on that option and then reported through PropertyChanged. The wrapper keeps no state of its own
 * besides the option reference.
 */
using System;
using System.ComponentModel;

namespace PubSentinelUI.Helpers {
    public class ActionDependencyPropertyInfo : IDependencyPropertyInfo {
        private readonly ActionOption m_element;
        public event PropertyChangedEventHandler PropertyChanged;

        public ActionDependencyPropertyInfo(ActionOption element) {
            m_element = element;
        }

        public OptionTypes PropertyType {
            get {
                return m_element.OptType;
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
        public string Group {
            get {
                return m_element.Group;
            }
        }
        public bool IsRequired {
            get {
                return m_element.IsRequired;
            }
        }
        public object DefaultValue {
            get {
                return m_element.DefaultValue;
            }
        }

        public object Value {
            get {
                return m_element.Value;
            }

            set {
                m_element.Value = value;
                // The flag is true when the default's text differs from the stored value's text:
                // default 0 and value 5 compare "0" with "5", giving true. It reads
                // m_element.Value back, so if the option ignored a null or same-text assignment,
                // the old value is the one compared. Going through the IsUpdated setter raises
                // "IsUpdated" before "Value".
                IsUpdated = !(m_element.DefaultValue.ToString().CompareTo(m_element.Value.ToString()) == 0);

                if (PropertyChanged != null) {
                    PropertyChanged(this, new PropertyChangedEventArgs("Value"));
                }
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
    }
}
