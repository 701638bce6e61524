using System;
using System.Reflection;

namespace pellenix.system
{
    /// <summary>
    /// Version of an assembly and relative-time texts for the user interfaces.
    /// </summary>
    public static class ApplicationInfo
    {
        /// <summary>"major.minor.build" of the assembly.</summary>
        public static string GetVersion(Assembly assembly)
        {
            Version version = assembly.GetName().Version;
            return string.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);
        }

        /// <summary>Short text such as "5 min. ago" for a UTC or local time.</summary>
        public static string ToRelativeTimeString(this DateTime time)
        {
            TimeSpan span = DateTime.Now - (time.Kind == DateTimeKind.Utc ? time.ToLocalTime() : time);
            if (span.TotalSeconds < 60)
                return "just now";
            if (span.TotalMinutes < 60)
                return string.Format("{0} min. ago", (int)span.TotalMinutes);
            if (span.TotalHours < 24)
                return string.Format("{0} hr. ago", (int)span.TotalHours);
            if (span.TotalDays < 2)
                return "yesterday";
            return string.Format("{0} days ago", (int)span.TotalDays);
        }

        /// <summary>Elapsed time since the given time, e.g. "1 hr. 5 min. 3 sec.", with " ago" when asked.</summary>
        public static string ToLongRelativeTimeString(DateTime time, bool addAgo)
        {
            TimeSpan span = DateTime.Now - (time.Kind == DateTimeKind.Utc ? time.ToLocalTime() : time);
            if (span < TimeSpan.Zero)
                span = TimeSpan.Zero;
            string text;
            if (span.TotalHours >= 1)
                text = string.Format("{0} hr. {1} min. {2} sec.", (int)span.TotalHours, span.Minutes, span.Seconds);
            else if (span.TotalMinutes >= 1)
                text = string.Format("{0} min. {1} sec.", span.Minutes, span.Seconds);
            else
                text = string.Format("{0} sec.", span.Seconds);
            return addAgo ? text + " ago" : text;
        }
    }
}
