using System;
using System.Globalization;
using System.IO;

namespace ObnoLio
{
    /// <summary>
    /// Builds a part's properties from its file: name, folder, extension, length and dates
    /// (written in the invariant culture; dates in round-trip form). Detailed properties add the
    /// document properties the file itself holds.
    /// </summary>
    [Serializable]
    public class FileSystemPropertySetFactory : PropertySetFactory
    {
        public PropertySet CreatePropertySet(FileInfo fileInfo, bool generateDetailedProperties)
        {
            PropertySet propertySet = new PropertySet();

            propertySet.Add(PartPropertySet.NameKey, fileInfo.Name);
            propertySet.Add(PartPropertySet.FullNameKey, fileInfo.FullName);
            propertySet.Add("DirectoryName", fileInfo.DirectoryName);
            propertySet.Add(PartPropertySet.ExtensionKey, fileInfo.Extension);
            propertySet.Add("Length", fileInfo.Length.ToString(CultureInfo.InvariantCulture));
            propertySet.Add("CreationTime", fileInfo.CreationTime.ToString("o", CultureInfo.InvariantCulture));
            propertySet.Add("LastWriteTime", fileInfo.LastWriteTime.ToString("o", CultureInfo.InvariantCulture));

            if (generateDetailedProperties)
            {
                PropertySet documentProperties = new GeneralFilePropertySetFactory().CreatePropertySet(fileInfo);
                foreach (PropertyNameValue pnv in documentProperties.GetCloneOfAllProperties())
                {
                    if (propertySet.GetValue(pnv.Name) == null)
                        propertySet.Add(pnv.Name, pnv.Value);
                }
            }

            return propertySet;
        }
    }
}
