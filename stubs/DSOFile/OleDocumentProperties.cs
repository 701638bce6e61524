// Stands in for DSOFile (the Microsoft OLE document properties reader COM component), which
// can't be had here. It reads the summary, document summary and custom properties that an OLE
// compound file (Office, SolidWorks and other structured storage files) keeps in its
// "\x05SummaryInformation" and "\x05DocumentSummaryInformation" streams. A file that is no
// compound file, or lacks those streams, has no document properties: every value stays null.
using System;
using System.Collections.Generic;
using System.IO;

namespace DSOFile
{
    public enum dsoFileOpenOptions
    {
        dsoOptionDefault = 0,
        dsoOptionDontAutoCreate = 1,
        dsoOptionUseMBCStringsForNewSets = 2,
        dsoOptionOpenReadOnlyIfNoWriteAccess = 4
    }

    public class OleDocumentPropertiesClass
    {
        private FileInfo file_;
        private SummaryProperties summary_;
        private CustomProperties custom_;

        /// <summary>
        /// readOnly and options are ignored: this stub only reads the file, whereas DSOFile opens
        /// it for writing unless readOnly is true.
        /// </summary>
        public void Open(string sfilename, bool readOnly, dsoFileOpenOptions options)
        {
            FileInfo file = new FileInfo(sfilename);
            if (!file.Exists)
                throw new FileNotFoundException("The file could not be opened.", sfilename);

            Dictionary<uint, object> summary = new Dictionary<uint, object>();
            Dictionary<uint, object> document = new Dictionary<uint, object>();
            List<CustomProperty> custom = new List<CustomProperty>();
            CompoundFile compound = CompoundFile.TryOpen(file.FullName);
            if (compound != null)
            {
                byte[] stream = compound.ReadStream("\u0005SummaryInformation");
                if (stream != null)
                    PropertySetReader.Read(stream, 0, summary, null);
                stream = compound.ReadStream("\u0005DocumentSummaryInformation");
                if (stream != null)
                {
                    PropertySetReader.Read(stream, 0, document, null);
                    Dictionary<uint, object> userDefined = new Dictionary<uint, object>();
                    Dictionary<uint, string> names = new Dictionary<uint, string>();
                    PropertySetReader.Read(stream, 1, userDefined, names);
                    foreach (KeyValuePair<uint, string> name in names)
                    {
                        object value;
                        userDefined.TryGetValue(name.Key, out value);
                        custom.Add(new CustomProperty(name.Value, value));
                    }
                }
            }
            file_ = file;
            summary_ = new SummaryProperties(summary, document);
            custom_ = new CustomProperties(custom);
        }

        /// <summary>
        /// saveBeforeClose is ignored here because nothing can be changed; DSOFile writes pending
        /// property changes when it is true.
        /// </summary>
        public void Close(bool saveBeforeClose)
        {
            file_ = null;
            summary_ = null;
            custom_ = null;
        }

        public string Name { get { return file_.Name; } }

        public string Path { get { return file_.DirectoryName; } }

        public SummaryProperties SummaryProperties { get { return summary_; } }

        public CustomProperties CustomProperties { get { return custom_; } }
    }

    public class SummaryProperties
    {
        private readonly Dictionary<uint, object> summary_;
        private readonly Dictionary<uint, object> document_;

        internal SummaryProperties(Dictionary<uint, object> summary, Dictionary<uint, object> document)
        {
            summary_ = summary;
            document_ = document;
        }

        private object S(uint id) { object v; summary_.TryGetValue(id, out v); return v; }
        private object D(uint id) { object v; document_.TryGetValue(id, out v); return v; }

        /// <summary>
        /// These properties can only be read in this stub, while DSOFile also lets text properties
        /// such as Title be set.
        /// </summary>
        public string Title { get { return S(2) as string; } }
        public string Subject { get { return S(3) as string; } }
        public string Author { get { return S(4) as string; } }
        public string Keywords { get { return S(5) as string; } }
        public string Comments { get { return S(6) as string; } }
        public string Template { get { return S(7) as string; } }
        public string LastSavedBy { get { return S(8) as string; } }
        public string RevisionNumber { get { return S(9) as string; } }
        /// <summary>Editing time in minutes.</summary>
        public object TotalEditTime { get { object v = S(10); return v is TimeSpan ? (object)(long)((TimeSpan)v).TotalMinutes : null; } }
        public object DateLastPrinted { get { return S(11) as DateTime?; } }
        public object DateCreated { get { return S(12) as DateTime?; } }
        public object DateLastSaved { get { return S(13) as DateTime?; } }
        public object PageCount { get { return S(14); } }
        public object WordCount { get { return S(15); } }
        public object CharacterCount { get { return S(16); } }
        public string ApplicationName { get { return S(18) as string; } }

        public string Category { get { return D(2) as string; } }
        public string PresentationFormat { get { return D(3) as string; } }
        public object ByteCount { get { return D(4); } }
        public object LineCount { get { return D(5); } }
        public object ParagraphCount { get { return D(6); } }
        public object SlideCount { get { return D(7); } }
        public object NoteCount { get { return D(8); } }
        public object HiddenSlideCount { get { return D(9); } }
        public object MultimediaClipCount { get { return D(10); } }
        public string Manager { get { return D(14) as string; } }
        public string Company { get { return D(15) as string; } }
        public object CharacterCountWithSpaces { get { return D(17); } }
        public bool SharedDocument { get { object v = D(19); return v is bool && (bool)v; } }
        public string Version
        {
            get
            {
                object v = D(23);
                if (!(v is int)) return null;
                int version = (int)v;
                return (version >> 16) + "." + (version & 0xFFFF);
            }
        }
    }

    /// <summary>
    /// This stub has no Add, so no custom property can be created, unlike DSOFile's
    /// CustomProperties.Add.
    /// </summary>
    public class CustomProperties
    {
        private readonly List<CustomProperty> items_;

        internal CustomProperties(List<CustomProperty> items)
        {
            items_ = items;
        }

        public int Count { get { return items_.Count; } }

        /// <summary>A property by position or by name.</summary>
        public CustomProperty this[object index]
        {
            get
            {
                if (index is int)
                    return items_[(int)index];
                foreach (CustomProperty item in items_)
                    if (string.Equals(item.Name, index as string, StringComparison.OrdinalIgnoreCase))
                        return item;
                throw new ArgumentException("No such property.", "index");
            }
        }
    }

    public class CustomProperty
    {
        internal CustomProperty(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Value is read-only in this stub; DSOFile lets a custom property's Value be set and lets
        /// the property be removed.
        /// </summary>
        public object Value { get; private set; }
    }
}
