using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ObnoLio
{
    /// <summary>
    /// The named text properties of a part, kept in the order they were added. A name stands
    /// once; adding it again replaces its value.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PropertySet
    {
        [DataMember]
        private List<PropertyNameValue> properties_ = new List<PropertyNameValue>();

        public PropertySet()
        {
        }

        /// <summary>
        /// The properties themselves, for XML serialization.
        /// </summary>
        public List<PropertyNameValue> Properties
        {
            get { return properties_; }
            set { properties_ = value; }
        }

        public void Add(string name, string value)
        {
            PropertyNameValue existing = Find(name);
            if (existing != null)
                existing.Value = value;
            else
                properties_.Add(new PropertyNameValue(name, value));
        }

        /// <summary>
        /// The value stored under name, or null when there is none.
        /// </summary>
        public string GetValue(string name)
        {
            PropertyNameValue existing = Find(name);
            return existing == null ? null : existing.Value;
        }

        public PropertySet Clone()
        {
            PropertySet clone = new PropertySet();
            foreach (PropertyNameValue pnv in properties_)
                clone.properties_.Add(new PropertyNameValue(pnv.Name, pnv.Value));
            return clone;
        }

        /// <summary>
        /// Copies of every property as PropertyNameValue items.
        /// </summary>
        public ArrayList GetCloneOfAllProperties()
        {
            ArrayList list = new ArrayList();
            foreach (PropertyNameValue pnv in properties_)
                list.Add(new PropertyNameValue(pnv.Name, pnv.Value));
            return list;
        }

        private PropertyNameValue Find(string name)
        {
            foreach (PropertyNameValue pnv in properties_)
                if (pnv.Name == name)
                    return pnv;
            return null;
        }
    }
}
