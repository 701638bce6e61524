/*
 * A settable name and text value pair, the item PropertySet keeps and copies. The parameterless
 * constructor leaves both null so serializers can fill them through the setters.
 */
using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
    /// <summary>
    /// One named property of a part.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PropertyNameValue
    {
        private string name_;
        private string value_;

        public PropertyNameValue()
        {
        }

        public PropertyNameValue(string name, string value)
        {
            name_ = name;
            value_ = value;
        }

        [DataMember]
        public string Name
        {
            get { return name_; }
            set { name_ = value; }
        }

        [DataMember]
        public string Value
        {
            get { return value_; }
            set { value_ = value; }
        }
    }
}
