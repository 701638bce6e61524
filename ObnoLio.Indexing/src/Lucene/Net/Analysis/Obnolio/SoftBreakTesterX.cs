/*
 * Reports the index of each 'x' or 'X' as a soft break position.
 */
using System;
using System.Collections;


namespace Lucene.Net.Analysis.Obnolio
{
	/// <summary>
	/// Summary description for SoftBreakTesterX.
	/// </summary>
	public class SoftBreakTesterX : SoftBreakTester
	{
		public override ArrayList GetSoftBreakPositions (string inText)
		{
			ArrayList outList = new ArrayList();
			if ( !inText.Equals( "" ))
			{
				char[] chars = inText.ToCharArray();

				// Starting at 1 skips index 0, so "10x20" gives [2] but "x5" gives an empty list.
				int i = 1;
				while (i < inText.Length)
				{
					if (chars[ i ] == 'x' || chars[ i ] == 'X')
					{
						outList.Add( i );
					}
					i++;
				}
			}
			return outList;
		}
	}
}
