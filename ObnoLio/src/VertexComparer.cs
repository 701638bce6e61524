/*
 * Orders SortingVertex objects by their x value alone, for non-generic IComparer sorts such as
 * ArrayList.Sort.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization;

namespace ObnoLio
{
	[Serializable]
	[DataContract]
	public class VertexComparer : IComparer 
	{
		public VertexComparer() 
		{
		}

		#region IComparer Members
		public int Compare (object aVertex, object bVertex) 
		{
			SortingVertex s1 = (SortingVertex)aVertex;
			SortingVertex s2 = (SortingVertex)bVertex;
			double a = s1.x;
			double b = s2.x;

			if (a<b)
			{
				return -1;
			}
			// Equal x values give 0. A NaN x fails both tests and falls through to 1.
			if (a==b)
			{
				return 0;
			}
			return 1;
		}
		#endregion
	}

}
