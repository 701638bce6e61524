using System.Collections;
using System.IO;
using Lucene.Net.Analysis.Core;
using Lucene.Net.Util;

namespace Lucene.Net.Analysis.Obnolio
{    
	/// <summary>Tokenizes with HardBreaker, then applies TokenExtractorSoftBreak (SoftBreakTesterLowerToUpper, SoftBreakTesterNumberToAlpha, SoftBreakTesterAlphaToNumber, SoftBreakTesterX) and LowerCaseFilter</summary>
	
	public class CADFileNameAnalyzer : Analyzer
	{
        private ArrayList softBreakTestList;

		public CADFileNameAnalyzer()
		{
            softBreakTestList = new ArrayList();

            // The testers are built once and shared by every stream this analyzer creates.
            softBreakTestList.Add(new SoftBreakTesterLowerToUpper());
            softBreakTestList.Add(new SoftBreakTesterNumberToAlpha());
            softBreakTestList.Add(new SoftBreakTesterAlphaToNumber());
            softBreakTestList.Add(new SoftBreakTesterX());
		}
				
		/// <summary> Creates a TokenStream which tokenizes all the text in the provided TextReader.
		/// 
		/// </summary>
		/// <returns> A TokenStream built from a HardBreaker, split at soft breaks and filtered with LowerCaseFilter
		/// </returns>
		protected override TokenStreamComponents CreateComponents(System.String fieldName, System.IO.TextReader reader)
		{	
            Tokenizer source = new HardBreaker(reader);
            TokenStream result = source;
            result = new TokenExtractorSoftBreak(result, softBreakTestList);
			// Lowercasing comes last because the soft-break testers rely on case. Example:
			// "BoltHead" splits at the case change into "Bolt" and "Head" before becoming "bolt"
			// and "head".
			result = new LowerCaseFilter(LuceneVersion.LUCENE_48, result);
			return new TokenStreamComponents(source, result);
		}
	}
}
