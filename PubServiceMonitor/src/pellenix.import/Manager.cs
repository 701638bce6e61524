using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace pellenix.import
{
    /// <summary>
    /// The importers of an importers list, keyed by clsid. An entry without a clsid is skipped; a
    /// clsid listed twice keeps its last entry.
    /// </summary>
    public class Manager
    {
        public Dictionary<string, ImporterDescriptor> ImportersInfo { get; private set; }

        /// <param name="importersList">the list document (root &lt;Importers&gt;)</param>
        /// <param name="importersFolder">optional: folder a relative url is taken from</param>
        /// <param name="filter">optional: only importers it accepts are kept</param>
        /// <param name="log">optional: told about skipped entries</param>
        public Manager(XDocument importersList, string importersFolder, Func<ImporterDescriptor, bool> filter, Action<string> log)
        {
            ImportersInfo = new Dictionary<string, ImporterDescriptor>(StringComparer.OrdinalIgnoreCase);
            if (importersList == null || importersList.Root == null)
                return;

            foreach (XElement element in importersList.Root.Elements("Importer"))
            {
                ImporterDescriptor descriptor = ImporterDescriptor.FromXml(element);
                if (String.IsNullOrWhiteSpace(descriptor.Clsid))
                {
                    if (log != null)
                        log(String.Format("Importer entry without clsid skipped: {0}", descriptor.DisplayName));
                    continue;
                }
                if (importersFolder != null && descriptor.DownloadUrl.Length > 0 && !Uri.IsWellFormedUriString(descriptor.DownloadUrl, UriKind.Absolute))
                    descriptor.DownloadUrl = Path.Combine(importersFolder, descriptor.DownloadUrl);
                if (filter != null && !filter(descriptor))
                    continue;
                ImportersInfo[descriptor.Clsid] = descriptor;
            }
        }
    }
}
