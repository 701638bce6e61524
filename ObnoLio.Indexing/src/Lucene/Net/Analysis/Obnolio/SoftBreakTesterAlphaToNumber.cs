/*
 * Returns the index of each digit that directly follows a letter, as a soft break position.
 */
using System;
using System.Collections;


namespace Lucene.Net.Analysis.Obnolio
{
	/// <summary>
	/// Summary description for SoftBreakTesterAlphaToNumber.
	/// </summary>
	public class SoftBreakTesterAlphaToNumber : SoftBreakTester
	{
		public override ArrayList GetSoftBreakPositions (string inText)
		{
			ArrayList outList = new ArrayList();
			if ( !inText.Equals( "" ))
			{
				char[] chars = inText.ToCharArray();

				int i = 1;
				while (i < inText.Length)
				{
					// Example: "abc12" gives [3], and "A1B2" gives [1, 3]; an empty string gives
					// an empty list.
					if (		Char.IsLetter( chars[ i - 1 ] )
						&&	Char.IsDigit( chars[ i ] ) )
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
