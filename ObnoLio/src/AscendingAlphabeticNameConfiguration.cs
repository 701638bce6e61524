/*
 * Orders Part objects in ascending string order, by each part's UriString when the constructor
 * flag is true, otherwise by the "Name" entry of its PropertySet.
 */
using System;

namespace ObnoLio
{
	/// <summary>
	/// Summary description for SortByAscendingAlphabeticNameConfiguration.
	/// </summary>
	public class AscendingAlphabeticNameConfiguration : AttributeConfiguration
	{
		private bool useFullPath;

		public AscendingAlphabeticNameConfiguration(bool inUseFullPath)
		{
			useFullPath = inUseFullPath;
		}

		public override int Compare(object x, object y)
		{
			Part partX = (Part)x;
			Part partY = (Part)y;

			int intCompareResult;

			if(useFullPath)
			{
				string strX = partX.UriString;
				string strY = partY.UriString;
				// string.CompareTo is culture-sensitive. A null key on the x side throws, while a
				// null key on the y side makes x sort after y.
				intCompareResult = strX.CompareTo(strY);
			}
			else
			{
				string strX = partX.PropertySet.GetValue("Name");
				string strY = partY.PropertySet.GetValue("Name");
				intCompareResult = strX.CompareTo(strY);
			}

			return intCompareResult;
		}

	}
}
