/*
 * Wraps the XML settings of a sentinel job and gives typed access to them, with a default for each
 * value. SettingsMaker copies the given element and makes sure basic, advanced and actions
 * children exist. Basic and Advanced wrap those live child elements, so a change through them
 * lands in the XML at once. Actions works differently: ActionsTagWrapper reads the actions element
 * into lists and the element is dropped, so the lists are the only copy until GetSettingsInXml
 * rebuilds it. Missing or unparsable values fall back to per-property defaults and are not written
 * until set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using pellenix.publisher.system;

namespace pellenix.publisher.sentinel.system
{
    /// <summary>
    /// The settings of a sentinel job, kept as XML (stored in [SentinelJobs].[SETTINGS]):
    /// &lt;settings active="true"&gt;
    ///   &lt;basic&gt; source destination interval includeSubFolders processExistingFiles keepSourceStructure
    ///           fileInclude fileExclude folderInclude folderExclude priority &lt;/basic&gt;
    ///   &lt;advanced&gt; value custom frequency asap date time runOnlyOnce overwrite preserveExtension
    ///              timeLimit memoryLimit &lt;/advanced&gt;
    ///   &lt;actions&gt; option* (name; value) image* (format width height; path) partlist*, assembly*, layers*, pmi*,
    ///              mesh* (format; path) mail? (from to subject when; message)
    ///              extern* (when class assembly helpSyntax; option* (name key displayName ...; value)) &lt;/actions&gt;
    /// &lt;/settings&gt;
    /// Dates are UTC ticks, times TimeSpan ticks, the interval and time limit seconds. Basic and Advanced read and
    /// write the XML; Actions is read into lists and written back by GetSettingsInXml.
    /// </summary>
    public class SettingsMaker
    {
        /// <summary>
        /// Holds the settings element without its actions child; Basic and Advanced wrap children
        /// of this same element.
        /// </summary>
        protected XElement m_xml;

        public BasicTagWrapper Basic { get; private set; }
        public AdvancedTagWrapper Advanced { get; private set; }
        public ActionsTagWrapper Actions { get; private set; }

        public bool JobIsActive
        {
            // A missing active attribute counts as active. The cast to bool? throws for a value
            // that is not an XML boolean.
            get { return (bool?)m_xml.Attribute("active") ?? true; }
            set { m_xml.SetAttributeValue("active", value); }
        }

        public SettingsMaker()
            : this(new XElement("settings"))
        {
        }

        public SettingsMaker(XElement settings)
        {
            // Copying keeps the caller's element untouched by later Set calls and by the removal
            // of actions.
            m_xml = new XElement(settings);
            Basic = new BasicTagWrapper(Child("basic"));
            Advanced = new AdvancedTagWrapper(Child("advanced"));
            Actions = new ActionsTagWrapper(Child("actions"));
            // Child has added an actions element if it was missing, so there is always one to
            // remove. From here on its content lives only in Actions.
            m_xml.Element("actions").Remove();
        }

        /// <summary>
        /// Returns the named child, creating an empty one when absent, so each wrapper always has
        /// an element to write into.
        /// </summary>
        XElement Child(string name)
        {
            XElement e = m_xml.Element(name);
            if (e == null)
            {
                e = new XElement(name);
                m_xml.Add(e);
            }
            return e;
        }

        public XElement GetSettingsInXml()
        {
            // The copy keeps m_xml free of actions. The rebuilt actions element is appended last,
            // after basic and advanced, wherever it stood in the text that was read.
            XElement xml = new XElement(m_xml);
            xml.Add(Actions.GetSettingsInXml());
            return xml;
        }
    }

    /// <summary>
    /// Base of the wrappers: typed access to the child elements of one settings element.
    /// </summary>
    public abstract class TagWrapper
    {
        /// <summary>
        /// Refers to the element passed in rather than a copy, so Set changes the owner's XML.
        /// </summary>
        protected XElement m_xml;

        protected TagWrapper(XElement xml)
        {
            m_xml = xml;
        }

        public bool HasElements
        {
            get { return m_xml.HasElements; }
        }

        /// <summary>
        /// Only a missing element gives defaultValue; an element that is present but empty gives
        /// its empty value.
        /// </summary>
        protected string Get(string name, string defaultValue = "")
        {
            XElement e = m_xml.Element(name);
            return e == null ? defaultValue : e.Value;
        }

        protected void Set(string name, object value)
        {
            // Booleans are written in lower case and everything else with the invariant culture,
            // so the Get helpers parse it back the same way on any machine. Enums are written by
            // name and null as an empty string.
            m_xml.SetElementValue(name, value is bool ? ((bool)value ? "true" : "false") : Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        protected bool GetBool(string name, bool defaultValue)
        {
            bool result;
            // bool.TryParse ignores case and surrounding white space; an empty or other value
            // gives the default.
            return bool.TryParse(Get(name), out result) ? result : defaultValue;
        }

        protected long GetLong(string name, long defaultValue = 0)
        {
            long result;
            // A value outside the long range fails to parse and gives the default.
            return long.TryParse(Get(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
        }

        protected T GetEnum<T>(string name, T defaultValue) where T : struct
        {
            T result;
            // Enum.TryParse here is case-sensitive and also accepts a number, which need not be a
            // defined member.
            return Enum.TryParse(Get(name), out result) ? result : defaultValue;
        }
    }

    public class BasicTagWrapper : TagWrapper
    {
        public BasicTagWrapper(XElement xml) : base(xml) { }

        public string Source { get { return Get("source"); } set { Set("source", value); } }
        public string Destination { get { return Get("destination"); } set { Set("destination", value); } }
        /// <summary>Seconds between scans; below 1 the folder is watched live.</summary>
        public long Interval { get { return GetLong("interval"); } set { Set("interval", value); } }
        /// <summary>
        /// Including subfolders, processing existing files and keeping the source structure all
        /// default to true when not set.
        /// </summary>
        public bool IncludeSubFolders { get { return GetBool("includeSubFolders", true); } set { Set("includeSubFolders", value); } }
        public bool ProcessExistingFiles { get { return GetBool("processExistingFiles", true); } set { Set("processExistingFiles", value); } }
        public bool KeepSourceStructure { get { return GetBool("keepSourceStructure", true); } set { Set("keepSourceStructure", value); } }
        /// <summary>Masks separated by ';', e.g. "*.stl;*.step".</summary>
        public string FileInclude { get { return Get("fileInclude", "*.*"); } set { Set("fileInclude", value); } }
        /// <summary>
        /// The exclude masks default to empty, FileInclude to *.* and FolderInclude to *, so with
        /// no masks set every file and folder passes.
        /// </summary>
        public string FileExclude { get { return Get("fileExclude"); } set { Set("fileExclude", value); } }
        public string FolderInclude { get { return Get("folderInclude", "*"); } set { Set("folderInclude", value); } }
        public string FolderExclude { get { return Get("folderExclude"); } set { Set("folderExclude", value); } }
        /// <summary>
        /// A missing or unknown name reads as Normal.
        /// </summary>
        public PriorityValue Priority { get { return GetEnum("priority", PriorityValue.Normal); } set { Set("priority", value); } }
    }

    public class AdvancedTagWrapper : TagWrapper
    {
        public AdvancedTagWrapper(XElement xml) : base(xml) { }

        /// <summary>
        /// Value picks the suffix GetDestination adds to output names; it is None when unset.
        /// </summary>
        public ValueTagType Value { get { return GetEnum("value", ValueTagType.None); } set { Set("value", value); } }
        public string Custom { get { return Get("custom"); } set { Set("custom", value); } }
        public FrequencyTagValue Frequency { get { return GetEnum("frequency", FrequencyTagValue.Once); } set { Set("frequency", value); } }
        /// <summary>
        /// Because Asap defaults to true, a schedule date has no effect on PublishTime until Asap
        /// is set to false.
        /// </summary>
        public bool Asap { get { return GetBool("asap", true); } set { Set("asap", value); } }
        /// <summary>True when a schedule date is set; setting false removes it.</summary>
        public bool DateExists
        {
            // Only the presence of the element counts, not its content.
            get { return m_xml.Element("date") != null; }
            set
            {
                // Turning the flag off removes every date element. Turning it on writes 0 ticks,
                // so Date reads as DateTime.MinValue until a real date is set.
                if (!value)
                    m_xml.Elements("date").Remove();
                else if (!DateExists)
                    Set("date", 0L);
            }
        }
        /// <summary>Scheduled date (UTC); Time is added to it.</summary>
        public DateTime Date { get { return new DateTime(GetLong("date"), DateTimeKind.Utc); } set { Set("date", value.ToUniversalTime().Ticks); } }
        /// <summary>
        /// Date's setter converts to UTC first, so a date of Unspecified kind is taken as local
        /// time. Time is a TimeSpan tick count added to Date in SentinelJob.PublishTime and is 0
        /// when unset.
        /// </summary>
        public TimeSpan Time { get { return new TimeSpan(GetLong("time")); } set { Set("time", value.Ticks); } }
        public bool RunOnlyOnce { get { return GetBool("runOnlyOnce", false); } set { Set("runOnlyOnce", value); } }
        /// <summary>
        /// Overwrite and PreserveExt default to true; RunOnlyOnce defaults to false.
        /// </summary>
        public bool Overwrite { get { return GetBool("overwrite", true); } set { Set("overwrite", value); } }
        public bool PreserveExt { get { return GetBool("preserveExtension", true); } set { Set("preserveExtension", value); } }
        /// <summary>Seconds; 0 = no limit.</summary>
        public long TimeLimit { get { return GetLong("timeLimit"); } set { Set("timeLimit", value); } }
        /// <summary>Megabytes; 0 = no limit.</summary>
        public long MemoryLimit { get { return GetLong("memoryLimit"); } set { Set("memoryLimit", value); } }
    }

    /// <summary>
    /// The actions of a job as lists (importer options, outputs, plug-in steps) and the e-mail; written back
    /// to XML by SettingsMaker.GetSettingsInXml.
    /// </summary>
    public class ActionsTagWrapper
    {
        /// <summary>
        /// The kinds are in the same order as the lists from Outputs(), and GetSettingsOutputs
        /// pairs them by index, so the two must change together.
        /// </summary>
        static readonly string[] s_outputKinds = { "image", "partlist", "assembly", "layers", "pmi", "mesh" };

        public List<OptionTagWrapper> Options { get; private set; }
        public List<OutputTagWrapper> Images { get; private set; }
        public List<OutputTagWrapper> Partlists { get; private set; }
        public List<OutputTagWrapper> Assemblies { get; private set; }
        public List<OutputTagWrapper> Layers { get; private set; }
        public List<OutputTagWrapper> Pmi { get; private set; }
        public List<OutputTagWrapper> Meshes { get; private set; }
        public List<ExternTagWrapper> ExternActions { get; private set; }

        /// <summary>True when the job sends an e-mail (MailExists).</summary>
        public bool MailEnabled { get; set; }
        public string MailFrom { get; set; }
        public string MailTo { get; set; }
        public string MailSubject { get; set; }
        /// <summary>An EmailTrigger name.</summary>
        public string MailWhen { get; set; }
        public string MailMessage { get; set; }

        /// <summary>
        /// Same as MailEnabled; a mail element is written back only while it is true.
        /// </summary>
        public bool MailExists() { return MailEnabled; }

        public bool HasElements
        {
            // True when any option, output or plug-in step is held, or mail is on.
            get { return MailEnabled || Options.Count > 0 || ExternActions.Count > 0 || Outputs().Any(l => l.Count > 0); }
        }

        public ActionsTagWrapper(XElement xml)
        {
            // An option without a name gets an empty name. Options with the same name are all
            // kept, in document order.
            Options = xml.Elements("option").Select(e => new OptionTagWrapper((string)e.Attribute("name") ?? string.Empty, e.Value)).ToList();
            Images = Read(xml, "image");
            Partlists = Read(xml, "partlist");
            Assemblies = Read(xml, "assembly");
            Layers = Read(xml, "layers");
            Pmi = Read(xml, "pmi");
            Meshes = Read(xml, "mesh");
            ExternActions = xml.Elements("extern").Select(e => new ExternTagWrapper(e)).ToList();
            XElement mail = xml.Element("mail");
            // Mail is on exactly when a mail element was present. Missing attributes read as empty
            // strings, and a missing when reads as the name of EmailTrigger.None.
            MailEnabled = mail != null;
            MailFrom = mail == null ? string.Empty : (string)mail.Attribute("from") ?? string.Empty;
            MailTo = mail == null ? string.Empty : (string)mail.Attribute("to") ?? string.Empty;
            MailSubject = mail == null ? string.Empty : (string)mail.Attribute("subject") ?? string.Empty;
            MailWhen = mail == null ? EmailTrigger.None.ToString() : (string)mail.Attribute("when") ?? EmailTrigger.None.ToString();
            MailMessage = mail == null ? string.Empty : mail.Value;
        }

        static List<OutputTagWrapper> Read(XElement xml, string kind)
        {
            // Width and height are read for every kind but written back only for images. A
            // non-integer width or height makes the int? cast throw.
            return xml.Elements(kind).Select(e => new OutputTagWrapper((string)e.Attribute("format") ?? string.Empty, e.Value,
                (int?)e.Attribute("width") ?? 0, (int?)e.Attribute("height") ?? 0)).ToList();
        }

        List<OutputTagWrapper>[] Outputs()
        {
            // The order here fixes the index each kind has in s_outputKinds.
            return new[] { Images, Partlists, Assemblies, Layers, Pmi, Meshes };
        }

        /// <summary>The output elements (image, partlist, assembly, layers, pmi, mesh) in the namespace ns.</summary>
        internal IEnumerable<XElement> GetSettingsOutputs(XNamespace ns)
        {
            // This is a lazy iterator, so elements are built anew on each enumeration. A null
            // format or path is written as empty.
            List<OutputTagWrapper>[] outputs = Outputs();
            for (int i = 0; i < outputs.Length; i++)
            {
                foreach (OutputTagWrapper o in outputs[i])
                {
                    XElement e = new XElement(ns + s_outputKinds[i], new XAttribute("format", o.Format ?? string.Empty), o.Value ?? string.Empty);
                    // Index 0 is image; the other kinds carry only format and path.
                    if (i == 0)
                        e.Add(new XAttribute("width", o.Width), new XAttribute("height", o.Height));
                    yield return e;
                }
            }
        }

        internal XElement GetSettingsInXml()
        {
            // The element is rebuilt in a fixed order: options, the six output kinds, mail, then
            // plug-in steps, whatever order they had when read. Null names and values are written
            // as empty strings.
            XElement xml = new XElement("actions");
            foreach (OptionTagWrapper o in Options)
                xml.Add(new XElement("option", new XAttribute("name", o.Name ?? string.Empty), o.Value ?? string.Empty));
            xml.Add(GetSettingsOutputs(XNamespace.None));
            if (MailEnabled)
                xml.Add(new XElement("mail", new XAttribute("from", MailFrom ?? string.Empty), new XAttribute("to", MailTo ?? string.Empty),
                    new XAttribute("subject", MailSubject ?? string.Empty), new XAttribute("when", MailWhen ?? EmailTrigger.None.ToString()),
                    MailMessage ?? string.Empty));
            foreach (ExternTagWrapper e in ExternActions)
                xml.Add(e.XML);
            return xml;
        }
    }

    /// <summary>
    /// One importer option of a job: &lt;option name=".."&gt;value&lt;/option&gt;.
    /// </summary>
    public class OptionTagWrapper
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public OptionTagWrapper(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }

    /// <summary>
    /// One output of a job (image, parts list, ...): format, image size, output path as value.
    /// </summary>
    public class OutputTagWrapper
    {
        public string Format { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// Width and height are 0 when not given and are saved only for images.
        /// </summary>
        public int Width { get; set; }
        public int Height { get; set; }

        public OutputTagWrapper(string format, string value, int width = 0, int height = 0)
        {
            Format = format;
            Value = value;
            Width = width;
            Height = height;
        }
    }

    /// <summary>
    /// A plug-in step of a job: &lt;extern when=".." class=".." assembly=".." helpSyntax=".."&gt; with its options.
    /// </summary>
    public class ExternTagWrapper
    {
        /// <summary>
        /// Describes one plug-in option. When it is written back, Required and Value are always
        /// included and the other members only when not null.
        /// </summary>
        public class Option
        {
            public string DefaultValue { get; set; }
            public string Description { get; set; }
            public string DisplayName { get; set; }
            public string Key { get; set; }
            public string Options { get; set; }
            public bool Required { get; set; }
            public string Group { get; set; }
            public string Type { get; set; }
            public string Value { get; set; }
        }

        /// <summary>
        /// Holds the name of an ActionBase.ExecutionTime value, or whatever text the XML had.
        /// </summary>
        public string When { get; private set; }
        public string AssemblyClass { get; private set; }
        public string AssemblyValue { get; private set; }
        public string OptionsHelpSyntax { get; set; }
        public Dictionary<string, Option> Options { get; private set; }

        public ExternTagWrapper(ActionBase.ExecutionTime when, string assemblyClass, string assemblyValue)
        {
            When = when.ToString();
            AssemblyClass = assemblyClass;
            AssemblyValue = assemblyValue;
            Options = new Dictionary<string, Option>();
        }

        public ExternTagWrapper(XElement xml)
        {
            // A missing when, class or assembly reads as empty. A missing helpSyntax stays null
            // and is then left out when written.
            When = (string)xml.Attribute("when") ?? string.Empty;
            AssemblyClass = (string)xml.Attribute("class") ?? string.Empty;
            AssemblyValue = (string)xml.Attribute("assembly") ?? string.Empty;
            OptionsHelpSyntax = (string)xml.Attribute("helpSyntax");
            Options = new Dictionary<string, Option>();
            foreach (XElement o in xml.Elements("option"))
            {
                // Options are keyed by name: a later option with the same name replaces an earlier
                // one, and an option without a name is keyed by the empty string. Type defaults to
                // string and Required to false; a required value that is not an XML boolean makes
                // the cast throw.
                Options[(string)o.Attribute("name") ?? string.Empty] = new Option
                {
                    DefaultValue = (string)o.Attribute("defaultValue"),
                    Description = (string)o.Attribute("description"),
                    DisplayName = (string)o.Attribute("displayName"),
                    Key = (string)o.Attribute("key"),
                    Options = (string)o.Attribute("options"),
                    Required = (bool?)o.Attribute("required") ?? false,
                    Group = (string)o.Attribute("group"),
                    Type = (string)o.Attribute("type") ?? "string",
                    Value = o.Value
                };
            }
        }

        public void AddOption(string name, Option option)
        {
            // Replaces any option already held under name.
            Options[name] = option;
        }

        public XElement XML
        {
            get
            {
                // when, class and assembly are always written, empty if null.
                XElement e = new XElement("extern", new XAttribute("when", When ?? string.Empty),
                    new XAttribute("class", AssemblyClass ?? string.Empty), new XAttribute("assembly", AssemblyValue ?? string.Empty));
                if (OptionsHelpSyntax != null)
                    e.Add(new XAttribute("helpSyntax", OptionsHelpSyntax));
                foreach (KeyValuePair<string, Option> o in Options)
                {
                    // required is always written, and the option's value becomes the element text,
                    // empty if null.
                    XElement oe = new XElement("option", new XAttribute("name", o.Key), new XAttribute("required", o.Value.Required), o.Value.Value ?? string.Empty);
                    foreach (var a in new[] { Tuple.Create("defaultValue", o.Value.DefaultValue), Tuple.Create("description", o.Value.Description),
                                              Tuple.Create("displayName", o.Value.DisplayName), Tuple.Create("key", o.Value.Key),
                                              Tuple.Create("options", o.Value.Options), Tuple.Create("group", o.Value.Group),
                                              Tuple.Create("type", o.Value.Type) })
                    {
                        // Attributes whose value is null are left out, so an option added with a
                        // null Type reads back as type string.
                        if (a.Item2 != null)
                            oe.Add(new XAttribute(a.Item1, a.Item2));
                    }
                    e.Add(oe);
                }
                return e;
            }
        }
    }
}
