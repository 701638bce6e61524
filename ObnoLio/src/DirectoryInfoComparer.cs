using System;
using System.Collections;
using System.IO;

namespace ObnoLio
{
    /// <summary>
    /// This comparer sorts in terms of the full path
    /// </summary>
    public class DirectoryInfoComparer : IComparer
    {
        public DirectoryInfoComparer()
        {
        }

        /// <summary>
        /// Comparison method
        /// </summary>
        /// <param name="x">DirectoryInfo x</param>
        /// <param name="y">DirectoryInfo y</param>
        /// <returns>-1,0 or 1</returns>
        public int Compare(Object x, Object y)
        {
            // Both arguments must be DirectoryInfo, or the cast throws InvalidCastException.
            DirectoryInfo tx = (DirectoryInfo)x;
            DirectoryInfo ty = (DirectoryInfo)y;
            string xstring = tx.FullName;
            string ystring = ty.FullName;
            // The comparison of full paths ignores case, which matches path comparison on Windows.
            return String.Compare(xstring, ystring, true);
        }
    }
}
