using System;
using System.Collections;


namespace Lucene.Net.Analysis.Obnolio
{
	/// <summary>
	/// Contains the tests to soft-break (separate) a character pattern in another.
	/// For example:
	/// PQC0, PQC1, ...
	/// PCQ2760M
	/// </summary>
	public abstract class SoftBreakTester 
	{
		public virtual ArrayList GetSoftBreakPositions(string inText) 
		{
			return new ArrayList();
		}
	}

	/// <summary>
	/// A SoftBreak at each number to alpha conversion
	/// For example:
	/// 100MOTO (MOTO is the item type code)
	/// </summary>
	public class SoftBreakTesterNumberToAlpha: SoftBreakTester 
	{
		/// <summary>
		/// Returns the index of each letter that directly follows a digit. "100MOTO" gives [3] and
		/// "A1B2C" gives [2, 4]. Empty text gives an empty list.
		/// </summary>
		public override ArrayList GetSoftBreakPositions(string inText) 
		{
			ArrayList softBreaks = new ArrayList();
			if (!inText.Equals("")) 
			{
				char[] chars = inText.ToCharArray();
				// Starts at 1 because each test looks back one character.
				for (int i=1; i<inText.Length; i++) 
				{
					if (Char.IsDigit(chars[i-1]) && Char.IsLetter(chars[i])) 
					{ 
						softBreaks.Add(i);
					}
				}
			}
			return softBreaks;
		}
	}

}
