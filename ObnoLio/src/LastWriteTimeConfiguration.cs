/*
 * Ranks parts by the date in their LastWriteTime property, read with DateTime.Parse.
 */
using System;

namespace ObnoLio
{
    public class LastWriteTimeConfiguration : AttributeConfiguration
    {
        public LastWriteTimeConfiguration()
        {
        }
        public override int Compare(object x, object y)
        {
            Part part1 = (Part)x;
            Part part2 = (Part)y;

            DateTime dt1 = DateTime.Parse(part1.PropertySet.GetValue("LastWriteTime"));
            DateTime dt2 = DateTime.Parse(part2.PropertySet.GetValue("LastWriteTime"));

            // Comparing dt2 to dt1 reverses the usual order, so the later write time sorts first.
            int result = dt2.CompareTo(dt1);
            return result;
         }
    }
}
