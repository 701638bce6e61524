using System;
using System.Globalization;
using System.Xml.Linq;

namespace pellenix.import
{
    /// <summary>
    /// One importer of an importers list (the local PubCore.importers file or the list of the update
    /// server): an &lt;Importer clsid name build size url installParameters&gt; element with an
    /// optional &lt;Description&gt; child.
    /// </summary>
    public class ImporterDescriptor
    {
        public string Clsid { get; private set; }
        public string DisplayName { get; private set; }
        public string Build { get; private set; }
        public string Description { get; private set; }
        public string DownloadUrl { get; internal set; }
        public long DownloadSize { get; private set; }
        /// <summary>Format string of the installer arguments: {0} the install mode, {1} the install folder.</summary>
        public string InstallParameters { get; private set; }

        public static ImporterDescriptor FromXml(XElement element)
        {
            long size;
            long.TryParse((string)element.Attribute("size"), NumberStyles.Integer, CultureInfo.InvariantCulture, out size);
            return new ImporterDescriptor
            {
                Clsid = (string)element.Attribute("clsid"),
                DisplayName = (string)element.Attribute("name") ?? String.Empty,
                Build = (string)element.Attribute("build") ?? String.Empty,
                Description = (string)element.Element("Description") ?? String.Empty,
                DownloadUrl = (string)element.Attribute("url") ?? String.Empty,
                DownloadSize = size,
                InstallParameters = (string)element.Attribute("installParameters") ?? String.Empty,
            };
        }

        public XElement ToXml()
        {
            return new XElement("Importer",
                new XAttribute("clsid", Clsid),
                new XAttribute("name", DisplayName),
                new XAttribute("build", Build),
                new XAttribute("size", DownloadSize),
                new XAttribute("url", DownloadUrl),
                new XAttribute("installParameters", InstallParameters),
                new XElement("Description", Description));
        }
    }
}
