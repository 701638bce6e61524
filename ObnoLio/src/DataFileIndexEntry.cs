using System;

namespace ObnoLio
{
    /// <summary>
    /// An entry of a data file index, named by the absolute path of its URI.
    /// </summary>
    [Serializable]
    public class DataFileIndexEntry
    {
        public string UriAbsolutePath { get; set; }
    }
}
