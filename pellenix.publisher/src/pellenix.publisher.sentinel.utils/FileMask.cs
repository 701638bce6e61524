using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace pellenix.publisher.sentinel.utils
{
    /// <summary>
    /// Matches names against a sentinel job's filters: wildcard masks separated by ';' ("*.stl;*.step").
    /// </summary>
    public static class FileMask
    {
        public static bool Matches(string name, string masks)
        {
            if (string.IsNullOrWhiteSpace(masks))
                return false;
            return masks.Split(';').Select(m => m.Trim()).Where(m => m.Length > 0).Any(m => MatchOne(name, m));
        }

        static bool MatchOne(string name, string mask)
        {
            // "*.*" also matches names without an extension, as it does for the file system
            if (mask == "*.*" || mask == "*")
                return true;
            string pattern = "^" + Regex.Escape(mask).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            return Regex.IsMatch(name, pattern, RegexOptions.IgnoreCase);
        }
    }
}
