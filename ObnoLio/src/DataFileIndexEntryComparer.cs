/*
 * Sorts DataFileIndexEntry objects by UriAbsolutePath without regard to case, so "/A/b" and "/a/B"
 * compare as equal (0).
 */
using System.Collections;

namespace ObnoLio
{
	/// <summary>
	/// Summary description for DataFileIndexEntryComparer.
	/// </summary>
	public class DataFileIndexEntryComparer : IComparer
	{
		public DataFileIndexEntryComparer()
		{
		}
		#region IComparer Members

		public int Compare(object x, object y)
		{
			DataFileIndexEntry fX = (DataFileIndexEntry)x;
			DataFileIndexEntry fY = (DataFileIndexEntry)y;
			string strX = fX.UriAbsolutePath;
			string strY = fY.UriAbsolutePath;

			// string.Compare with ignoreCase true is culture-sensitive and ranks null below any
			// string.
			int intCompareResult = string.Compare(strX, strY,true);

			return intCompareResult;
		}

		#endregion
	}
}
