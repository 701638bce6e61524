using System;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace pellenix.publisher.core
{
    /// <summary>
    /// Fetches the importers list of the update server: Perform builds the request address from a
    /// template, GetImportersList loads it.
    /// </summary>
    public class ImporterListUpdater
    {
        public enum ImporterListType
        {
            release,
            beta
        }

        public enum MessageFormat
        {
            XML
        }

        public string TargetUriString { get; private set; }

        /// <summary>The loaded list, or null when it could not be loaded.</summary>
        public XDocument ImportersListXML { get; private set; }

        /// <summary>
        /// Fills the template: {BaseUri} = server address + context, {role} = list type,
        /// {result} = message format.
        /// </summary>
        public void Perform(string serverAddress, string contextAppName, ImporterListType listType, MessageFormat format, string uriTemplate)
        {
            TargetUriString = uriTemplate
                .Replace("{BaseUri}", serverAddress.TrimEnd('/') + contextAppName)
                .Replace("{role}", Uri.EscapeDataString(listType.ToString()))
                .Replace("{result}", format.ToString().ToLowerInvariant());
        }

        /// <summary>Loads the list from TargetUriString; a failure throws or leaves the list null.</summary>
        public void GetImportersList(bool throwOnError)
        {
            ImportersListXML = null;
            try
            {
                using (var client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    ImportersListXML = XDocument.Parse(client.DownloadString(TargetUriString));
                }
            }
            catch (Exception) when (!throwOnError)
            {
            }
        }
    }
}
