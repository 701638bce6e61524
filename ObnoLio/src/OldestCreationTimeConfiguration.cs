/*
 * Ranks parts by the date in their CreationTime property, read with DateTime.Parse, which throws
 * FormatException on text it cannot read.
 */
using System;

namespace ObnoLio
{
    public class OldestCreationTimeConfiguration : AttributeConfiguration
    {
        public OldestCreationTimeConfiguration()
        {
        }
        
        public override int Compare(object x, object y)
        {
            Part part1 = (Part)x;
            Part part2 = (Part)y;

            DateTime dt1 = DateTime.Parse(part1.PropertySet.GetValue("CreationTime"));
            DateTime dt2 = DateTime.Parse(part2.PropertySet.GetValue("CreationTime"));

            // Comparing dt1 to dt2 gives ascending order, so the older part sorts first.
            int result = dt1.CompareTo(dt2);
            return result;
        }
    }
}
