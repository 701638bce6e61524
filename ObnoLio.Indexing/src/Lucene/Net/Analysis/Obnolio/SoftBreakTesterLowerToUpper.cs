/*
 * Finds the positions in a string where a lowercase letter is directly followed by an uppercase
 * one, marking camel-case boundaries.
 */
using System.Collections;

namespace Lucene.Net.Analysis.Obnolio
{
	/// <summary> Convert lower case to upper case as a soft break</summary>
	public class SoftBreakTesterLowerToUpper : SoftBreakTester
	{
        public override ArrayList GetSoftBreakPositions(string inText)
        {
            ArrayList returnedSoftBreakPositions = new ArrayList();

            if (!inText.Equals(""))
            {
                char[] TextInCharArray = inText.ToCharArray();

                // Starts at 1 because each test looks back one character; for "partNumber" the
                // only position returned is 4.
                for (int i = 1; i < inText.Length; i++)
                {
                    if (char.IsLower(TextInCharArray[i - 1]) && char.IsUpper(TextInCharArray[i]))
                    {
                        returnedSoftBreakPositions.Add(i);
                    }
                }
            }

            return returnedSoftBreakPositions;
        }
	}
}
