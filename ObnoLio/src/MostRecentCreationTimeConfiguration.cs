/*
 * Orders Part objects newest first by the "CreationTime" entry of each PropertySet.
 */
using System;

namespace ObnoLio
{
	/// <summary>
	/// Summary description for SortByMostRecentCreationTimeConfiguration.
	/// </summary>
	public class MostRecentCreationTimeConfiguration : AttributeConfiguration
	{
		public MostRecentCreationTimeConfiguration()
		{
		}

		public override int Compare(object x, object y)
		{
			Part partX = (Part)x;
			Part partY = (Part)y;
			DateTime dtX = DateTime.Parse(partX.PropertySet.GetValue("CreationTime"));
			DateTime dtY = DateTime.Parse(partY.PropertySet.GetValue("CreationTime"));

			// Comparing y to x reverses the usual order. A missing or unparseable value throws
			// from DateTime.Parse.
			int intCompareResult = dtY.CompareTo(dtX);

			return intCompareResult;
		}

	}
}
