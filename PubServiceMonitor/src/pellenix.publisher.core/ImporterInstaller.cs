/*
 * Installs one importer. It extracts every file entry of the downloaded zip into the install
 * folder, overwriting files already there. It then loads the PubCore.importers list in that
 * folder, or creates one, replaces the importer's entry (matched by clsid, ignoring case) with a
 * fresh one built from the descriptor, and saves the list. On any exception Start returns false
 * and sets LastError, prefixed with the display name; files extracted before the failure stay in
 * place.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Xml.Linq;
using pellenix.import;

namespace pellenix.publisher.core
{
    /// <summary>
    /// Installs a downloaded importer package (a zip archive) into the PubCore folder and records
    /// the importer with its build in that folder's PubCore.importers list.
    /// </summary>
    public class ImporterInstaller
    {
        public const string ImportersListName = "PubCore.importers";

        private readonly ImporterDescriptor m_importer;
        private readonly string m_packageFile;
        private readonly string m_displayName;
        private readonly string m_installPath;

        public string LastError { get; private set; }

        public ImporterInstaller(ImporterDescriptor importer, string packageFile, string displayName, string installPath)
        {
            m_importer = importer;
            m_packageFile = packageFile;
            m_displayName = displayName;
            m_installPath = installPath;
        }

        /// <summary>Extracts the package over the install folder and updates the list; false on failure.</summary>
        public bool Start()
        {
            try
            {
                string root = Path.GetFullPath(m_installPath);
                using (ZipArchive archive = ZipFile.OpenRead(m_packageFile))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        // Entries with an empty Name are folder entries, whose path ends in a
                        // slash; folders are created on demand for the files below them.
                        if (String.IsNullOrEmpty(entry.Name))
                            continue;
                        // The entry's relative path is resolved against the full install root,
                        // e.g. root C:\PubCore and entry lib/a.dll give C:\PubCore\lib\a.dll.
                        string target = Path.GetFullPath(Path.Combine(root, entry.FullName));
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        entry.ExtractToFile(target, true);
                    }
                }

                string listPath = Path.Combine(root, ImportersListName);
                XDocument list = File.Exists(listPath) ? XDocument.Load(listPath) : new XDocument(new XElement("Importers"));
                foreach (XElement old in list.Root.Elements("Importer"))
                {
                    if (String.Equals((string)old.Attribute("clsid"), m_importer.Clsid, StringComparison.OrdinalIgnoreCase))
                    {
                        // Only the first matching entry is removed, and the loop leaves at once
                        // because the element sequence it walks has just changed.
                        old.Remove();
                        break;
                    }
                }
                list.Root.Add(m_importer.ToXml());
                list.Save(listPath);
                return true;
            }
            catch (Exception ex)
            {
                LastError = String.Format("{0}: {1}", m_displayName, ex.Message);
                return false;
            }
        }
    }
}
