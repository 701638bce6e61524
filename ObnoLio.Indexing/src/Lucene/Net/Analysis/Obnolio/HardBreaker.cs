/*
 * Splits text into tokens at whitespace and a fixed set of separator characters, keeping every
 * other character inside a token; CADFileNameAnalyzer uses it as its source before soft breaks and
 * lower-casing. For example, "C:\Parts\Bolt_M8.sldprt" yields "C", "Parts", "Bolt", "M8" and
 * "sldprt".
 */
using System;
using System.IO;
using Lucene.Net.Analysis.Util;
using Lucene.Net.Util;

namespace Lucene.Net.Analysis.Obnolio
{
    /// <summary>
    /// Hard Breaker - Defines token for separation of words
    /// </summary>
    public sealed class HardBreaker : CharTokenizer
    {        
        public HardBreaker(TextReader in_Renamed) : base(LuceneVersion.LUCENE_48, in_Renamed)
        {
        }

        /// <summary>
        /// CharTokenizer calls this for each character read, and a token is a maximal run of
        /// characters for which it returns true.
        /// </summary>
        protected override bool IsTokenChar(int ci)
        {
            char c = (char)ci;
            // Starts true, so letters, digits and any symbol not listed below, such as '+' or '#',
            // stay inside a token.
            bool isTokenChar = true;

            // they are hard breakers not valid tokenize chars
            if (char.IsWhiteSpace(c)) {      isTokenChar = false; }
            else if (c == '_') { isTokenChar = false; }
            else if (c == '.') { isTokenChar = false; }
            else if (c == '\\'){ isTokenChar = false; }
            else if (c == '/') { isTokenChar = false; }
            else if (c == ':') { isTokenChar = false; }
            else if (c == '-') { isTokenChar = false; }
            else if (c == ',') { isTokenChar = false; }
            else if (c == ';') { isTokenChar = false; }
            else if (c == '(') { isTokenChar = false; }
            else if (c == ')') { isTokenChar = false; }
            else if (c == '{') { isTokenChar = false; }
            else if (c == '}') { isTokenChar = false; }
            else if (c == '[') { isTokenChar = false; }
            else if (c == ']') { isTokenChar = false; }
            
            return isTokenChar;
        }
    }
}
