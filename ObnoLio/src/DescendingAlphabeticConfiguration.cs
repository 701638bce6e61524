/*
 * Compares two parts by their "Name" property so that sorting with this configuration puts names
 * in descending order.
 */
using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
    /// <summary>
    /// Orders parts by their name in descending alphabetic order.
    /// </summary>
    [DataContract]
    public class DescendingAlphabeticConfiguration : AttributeConfiguration
    {   
        public DescendingAlphabeticConfiguration()
        {
        }


        public override int Compare(object x, object y)
        {
            Part part1 = (Part)x;
            Part part2 = (Part)y;

            string key1 = part1.PropertySet.GetValue("Name");
            string key2 = part2.PropertySet.GetValue("Name");

            // The operands are swapped so larger names sort first. For example, x named "Bolt" and
            // y named "Axle" gives a negative result, placing "Bolt" first.
            int result = key2.CompareTo(key1);

            return result;
        }

    }
}
