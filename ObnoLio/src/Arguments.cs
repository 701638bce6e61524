using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ObnoLio
{
    /// <summary>
    /// Command-line switches written as /x or -x, each followed by its value unless the next
    /// token is itself a switch. A path such as /tmp/a.xml is a value, not a switch.
    /// </summary>
    public class Arguments
    {
        private static readonly Regex switchPattern = new Regex(@"^[/-]([A-Za-z0-9_]+|\?)$");
        private readonly Dictionary<string, string> values_ = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public Arguments(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                Match match = switchPattern.Match(args[i]);
                if (!match.Success)
                    continue;
                string value = null;
                if (i + 1 < args.Length && !switchPattern.IsMatch(args[i + 1]))
                    value = args[++i];
                values_[match.Groups[1].Value] = value;
            }
        }

        /// <summary>The value given after the switch, or null when the switch or its value is absent.</summary>
        public string Single(string key)
        {
            string value;
            return values_.TryGetValue(key, out value) ? value : null;
        }

        /// <summary>True when the switch is given.</summary>
        public bool IsTrue(string key)
        {
            return values_.ContainsKey(key);
        }
    }
}
