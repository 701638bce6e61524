/*
 * Models a job's output and plugin settings pages as bindable objects. OutputOptions reads a
 * SentinelJob's actions into one observable collection per output kind: images, parts, assemblies,
 * layers, PMI, meshes and custom CAD conversions. It relays item and collection changes through
 * its own PropertyChanged. OutputListOption and its Mesh and CAD subclasses each hold one output
 * row and stay silent while their constructors run, by means of an init flag. PluginAction builds
 * a sorted list of plugin actions from the plugins XML and copies matching option values from the
 * job. PostScriptData and PreScriptData then enable the actions whose job step runs at publish
 * finish or at publish start.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using pellenix.publisher.sentinel.system;
using pellenix.publisher.system;
using PubSentinelUI.Helpers;
using PubSentinelUI.Properties;

namespace PubSentinelUI.Pages
{
    /// <summary>
    /// One output row: which kind of data is written, in which format and to which path, plus
    /// whether it is enabled and whether the default location applies.
    /// </summary>
    public class OutputListOption
    {
        protected bool m_isDefaultPath;
        protected bool m_isEnabled;
        protected OutputType m_outputType;
        protected OutputFormatType m_outputFormat;
        /// <summary>
        /// True while a constructor runs, so initial assignments raise no events. The parameterless
        /// base constructor clears it before a derived constructor body runs.
        /// </summary>
        protected bool m_initSettings = true;
        /// <summary>
        /// Starts empty rather than null because the OutputPath setter calls CompareTo on it.
        /// </summary>
        protected string m_outputPath = string.Empty;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Callers pass the property name as sender and null as the args, and the name becomes the
        /// event's PropertyName. In CadOutputData this also handles child option events; there
        /// sender is the option object, so the forwarded name is that object's ToString().
        /// </summary>
        protected void OnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (m_initSettings)
                return;
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(sender.ToString()));
        }
        /// <summary>
        /// Each setter below returns early when the value is unchanged, so assigning the same value
        /// again raises no event.
        /// </summary>
        public bool IsDefaultPath
        {
            get { return m_isDefaultPath; }
            set
            {
                if (m_isDefaultPath == value)
                    return;
                m_isDefaultPath = value;
                OnPropertyChanged("IsDefaultPath", null);
            }
        }

        public bool IsEnabled
        {
            get { return m_isEnabled; }
            set
            {
                if (m_isEnabled == value)
                    return;
                m_isEnabled = value;
                OnPropertyChanged("IsEnabled", null);
            }
        }

        public OutputType OutputTypeName
        {
            get { return m_outputType; }
            set
            {
                if (m_outputType == value)
                    return;
                m_outputType = value;
                OnPropertyChanged("OutputTypeName", null);
            }
        }

        public OutputFormatType OutputFormat
        {
            get { return m_outputFormat; }
            set
            {
                if (m_outputFormat == value)
                    return;
                m_outputFormat = value;
                OnPropertyChanged("OutputFormat", null);
            }
        }

        public string OutputPath
        {
            get { return m_outputPath; }
            set
            {
                // A null assignment is ignored and the previous path is kept, so the field never
                // becomes null. A constructor given a null path therefore ends with an empty path
                // and IsDefaultPath set to true.
                if (value == null || m_outputPath.CompareTo(value) == 0)
                    return;
                m_outputPath = value;
                OnPropertyChanged("OutputPath", null);
            }
        }
        /// <summary>
        /// Defaults for a blank row: disabled, xml format, an empty path using the default
        /// location, and the Part type.
        /// </summary>
        public OutputListOption()
        {
            OutputFormat = OutputFormatType.xml;
            OutputPath = string.Empty;
            IsDefaultPath = true;
            IsEnabled = false;
            OutputTypeName = OutputType.Part;
            m_initSettings = false;
        }

        /// <summary>
        /// Rows built from known values start enabled. IsDefaultPath is derived only after
        /// OutputPath is set, so a null or empty path marks the row as using the default location.
        /// </summary>
        public OutputListOption(OutputType outputType, OutputFormatType outputFormat, string outputPath)
        {
            IsEnabled = true;
            OutputFormat = outputFormat;
            OutputPath = outputPath;
            IsDefaultPath = string.IsNullOrEmpty(OutputPath);
            OutputTypeName = outputType;
            m_initSettings = false;
        }

        /// <summary>
        /// Takes the format as text from the job settings. Matching ignores case, so "CSV" becomes
        /// csv and "Ascii" becomes ASCII. Any other text keeps the xml value set before the switch.
        /// A null format throws at ToLowerInvariant.
        /// </summary>
        public OutputListOption(OutputType outputType, string outputFormatType, string outputPath)
        {
            OutputTypeName = outputType;
            OutputFormat = OutputFormatType.xml;
            IsEnabled = true;
            switch (outputFormatType.ToLowerInvariant())
            {
                case "xml":
                    OutputFormat = OutputFormatType.xml;
                    break;

                case "xls":
                    OutputFormat = OutputFormatType.xls;
                    break;

                case "csv":
                    OutputFormat = OutputFormatType.csv;
                    break;

                case "ascii":
                    OutputFormat = OutputFormatType.ASCII;
                    break;
            }
            OutputPath = outputPath;
            IsDefaultPath = string.IsNullOrEmpty(OutputPath);
            m_initSettings = false;
        }
    }

    /// <summary>
    /// Output row whose type is fixed to Mesh by the constructors that take a format and path.
    /// </summary>
    public class MeshOutputData : OutputListOption
    {
        public MeshOutputData(OutputFormatType outputFormatType, string outputPath) : base(OutputType.Mesh, outputFormatType, outputPath)
        {
        }

        public MeshOutputData(string outputFormatType, string outputPath)
            : base(OutputType.Mesh, outputFormatType, outputPath)
        {
        }

        /// <summary>
        /// Uses the base parameterless constructor, so the row gets its defaults, including the
        /// Part type.
        /// </summary>
        public MeshOutputData()
        {
        }
    }

    /// <summary>
    /// Output row for a CAD conversion. It holds the target CAD format and an ActionData with the
    /// converter's options, and relays option changes through the row's PropertyChanged.
    /// </summary>
    public class CadOutputData : OutputListOption
    {
        protected OutputCadType m_outputCadFormat;
        protected ActionData m_action;

        public OutputCadType OutputCadFormat
        {
            get { return m_outputCadFormat; }
            set
            {
                if (m_outputCadFormat == value)
                    return;
                m_outputCadFormat = value;
                OnPropertyChanged("OutputCadFormat", null);
            }
        }

        /// <summary>
        /// The setter swaps the options object without moving the option subscriptions made in the
        /// constructors.
        /// </summary>
        public ActionData Action
        {
            get { return m_action; }
            set { m_action = value; }
        }
        public CadOutputData() { }
        
        /// <summary>
        /// Builds the row for a newly added conversion. A new ActionData is built from the
        /// converter's extern form at its execution time, so the row holds its own ActionData
        /// rather than the converter instance.
        /// </summary>
        public CadOutputData(ActionData cadConverter, OutputCadType outputFormatType, string outputPath)
        {
            m_action = new ActionData(cadConverter.ToExtern(cadConverter.ExecutionTime));
            // Written to the field, so no IsEnabled event is raised.
            m_isEnabled = true;
            OutputCadFormat = outputFormatType;
            OutputPath = outputPath;
            IsDefaultPath = string.IsNullOrEmpty(OutputPath);
            m_initSettings = false;

            // Wiring each option to OnPropertyChanged makes any edit to a converter option show up
            // as a change of this row.
            foreach (var option in m_action.ActionOptionsList)
            {
                option.PropertyChanged += OnPropertyChanged;
            }
        }

        /// <summary>
        /// Restores a row from a saved extern step, writing backing fields directly so no change
        /// events fire. The flags are read in the order PDF, STEP, PRC, and each true flag
        /// overwrites the previous one. If both ConvertToPDF and ConvertToPRC are "true", the
        /// format ends as PRC. A false or unparsable value changes nothing, and with no flag set
        /// the format keeps the enum's default.
        /// </summary>
        public CadOutputData(ExternTagWrapper cadOutput)
        {
            m_isEnabled = true;
            ExternTagWrapper.Option id;
            var value = false;
            m_action = new ActionData(cadOutput);
            if (cadOutput.Options.TryGetValue("ConvertToPDF", out id))
            {
                if (bool.TryParse(id.Value, out value))
                {
                    if (value == true)
                        m_outputCadFormat = OutputCadType.PDF;
                }
            }
            if (cadOutput.Options.TryGetValue("ConvertToSTEP", out id))
            {
                if (bool.TryParse(id.Value, out value))
                {
                    if (value == true)
                        m_outputCadFormat = OutputCadType.STEP;
                }
            }
            if (cadOutput.Options.TryGetValue("ConvertToPRC", out id))
            {
                if (bool.TryParse(id.Value, out value))
                {
                    if (value == true)
                        m_outputCadFormat = OutputCadType.PRC;
                }
            }
            // A CustomPath option supplies the output path. Without it the path stays empty and
            // the row uses the default location.
            if (cadOutput.Options.TryGetValue("CustomPath", out id))
            {
                m_outputPath = id.Value;
            }
            m_isDefaultPath = string.IsNullOrEmpty(m_outputPath);

            foreach (ActionOption option in m_action.ActionOptionsList)
            {
                option.PropertyChanged += OnPropertyChanged;
            }
            m_initSettings = false;
        }
    }

    /// <summary>
    /// Collects every output list of a job and exposes the optional CAD converter plugin. A change
    /// in any list or item is relayed as this object's own PropertyChanged.
    /// </summary>
    public class OutputOptions : INotifyPropertyChanged
    {
        /// <summary>
        /// Class name of the plugin that supplies CAD conversion. GetCadConverter looks it up, and
        /// PluginAction leaves it out of the general plugin list.
        /// </summary>
        private const string cadConverterName = "pellenix.publisher.plugins.Converters";
        private ActionData m_cadConverter;
        /// <summary>
        /// Suppresses item-change relays until the job constructor finishes. The other two
        /// constructors never clear it, so for them only collection changes are relayed.
        /// </summary>
        private bool m_initSettings = true;
        /// <summary>
        /// One list per output kind, each starting empty. A list assigned through a setter does not
        /// get the subscriptions made by AttachProperties.
        /// </summary>
        private SortableObservableCollection<OutputImageOption> m_imageOptionsList = new SortableObservableCollection<OutputImageOption>(new List<OutputImageOption>());
        private SortableObservableCollection<OutputListOption> m_assemblyOptionsList = new SortableObservableCollection<OutputListOption>(new List<OutputListOption>());
        private SortableObservableCollection<OutputListOption> m_partsOptionsList = new SortableObservableCollection<OutputListOption>(new List<OutputListOption>());
        private SortableObservableCollection<OutputListOption> m_layersOptionsList = new SortableObservableCollection<OutputListOption>(new List<OutputListOption>());
        private SortableObservableCollection<OutputListOption> m_pmiOptionsList = new SortableObservableCollection<OutputListOption>(new List<OutputListOption>());
        private SortableObservableCollection<MeshOutputData> m_meshOptionsList = new SortableObservableCollection<MeshOutputData>(new List<MeshOutputData>());
        private SortableObservableCollection<CadOutputData> m_customCadOptionsList = new SortableObservableCollection<CadOutputData>(new List<CadOutputData>());
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// As in the item classes, sender carries a property name or the changed object, and its
        /// ToString() becomes the forwarded name.
        /// </summary>
        protected void OnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (m_initSettings)
                return;
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(sender.ToString()));
        }

        /// <summary>
        /// Null unless GetCadConverter found exactly one matching plugin.
        /// </summary>
        public ActionData CadConverter
        {
            get { return m_cadConverter; }
            set { m_cadConverter = value; }
        }

        /// <summary>
        /// True only when the converter plugin was found, so CAD conversion options are offered
        /// only then.
        /// </summary>
        public bool ShowCadConverters
        {
            get { return !(m_cadConverter == null); }
        }

        public string CadConverterName
        {
            get { return cadConverterName; }
        }

        public SortableObservableCollection<OutputImageOption> ImageOptionsList
        {
            get { return m_imageOptionsList; }
            set { m_imageOptionsList = value; }
        }

        public SortableObservableCollection<OutputListOption> PartsOptionsList
        {
            get { return m_partsOptionsList; }
            set { m_partsOptionsList = value; }
        }

        public SortableObservableCollection<OutputListOption> AssemblyOptionsList
        {
            get { return m_assemblyOptionsList; }
            set { m_assemblyOptionsList = value; }
        }

        public SortableObservableCollection<OutputListOption> LayersOptionsList
        {
            get { return m_layersOptionsList; }
            set { m_layersOptionsList = value; }
        }

        public SortableObservableCollection<OutputListOption> PmiOptionsList
        {
            get { return m_pmiOptionsList; }
            set { m_pmiOptionsList = value; }
        }

        public SortableObservableCollection<MeshOutputData> MeshOptionsList
        {
            get { return m_meshOptionsList; }
            set { m_meshOptionsList = value; }
        }

        public SortableObservableCollection<CadOutputData> CustomCadOptionsList
        {
            get { return m_customCadOptionsList; }
            set { m_customCadOptionsList = value; }
        }

        /// <summary>
        /// Relays add, remove and reset events without checking m_initSettings. The forwarded name
        /// is the collection object's ToString().
        /// </summary>
        private void OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(sender.ToString()));
        }

        public OutputOptions()
        {
            AttachProperties();
        }

        public OutputOptions(string pluginsData)
        {
            GetCadConverter(pluginsData);
            AttachProperties();
        }

        /// <summary>
        /// GetCadConverter runs first because CadConverter decides whether extern steps become CAD
        /// rows. When Actions is null all lists stay empty. AttachProperties runs after the lists
        /// are filled so the loaded items are subscribed, and m_initSettings is cleared last.
        /// </summary>
        public OutputOptions(SentinelJob currJob, string pluginsData)
        {
            GetCadConverter(pluginsData);

            if (currJob.Settings.Actions != null)
            {
                foreach (var image in currJob.Settings.Actions.Images)
                {
                    var output = new OutputImageOption(image.Width, image.Height, image.Format, image.Value);
                    m_imageOptionsList.Add(output);
                }

                foreach (var part in currJob.Settings.Actions.Partlists)
                {
                    var output = new OutputListOption(OutputType.Part, part.Format, part.Value);
                    m_partsOptionsList.Add(output);
                }

                foreach (var assembly in currJob.Settings.Actions.Assemblies)
                {
                    var output = new OutputListOption(OutputType.Assembly, assembly.Format, assembly.Value);
                    m_assemblyOptionsList.Add(output);
                }

                foreach (var layer in currJob.Settings.Actions.Layers)
                {
                    var output = new OutputListOption(OutputType.Layers, layer.Format, layer.Value);
                    m_layersOptionsList.Add(output);
                }

                foreach (var pmi in currJob.Settings.Actions.Pmi)
                {
                    var output = new OutputListOption(OutputType.PMI, pmi.Format, pmi.Value);
                    m_pmiOptionsList.Add(output);
                }

                foreach (var mesh in currJob.Settings.Actions.Meshes)
                {
                    var output = new MeshOutputData(mesh.Format, mesh.Value);
                    m_meshOptionsList.Add(output);
                }

                // Only extern steps whose AssemblyClass equals the converter's action name become
                // CAD rows; other extern steps are skipped here. Without a converter plugin
                // nothing is added.
                if (CadConverter != null && currJob.Settings.Actions != null && currJob.Settings.Actions.HasElements)
                {
                    foreach (var externTag in currJob.Settings.Actions.ExternActions)
                    {
                        if (CadConverter.ActionName.Equals(externTag.AssemblyClass))
                            m_customCadOptionsList.Add(new CadOutputData(externTag));
                    }
                }
            }
            AttachProperties();
            m_initSettings = false;
        }

        /// <summary>
        /// Subscribes to each item present in every list and to each list's CollectionChanged.
        /// Items added later raise only the collection event, because no item-level subscription is
        /// made for them.
        /// </summary>
        private void AttachProperties()
        {
            foreach (OutputImageOption imageOption in m_imageOptionsList)
            {
                imageOption.PropertyChanged += OnPropertyChanged;
            }
            m_imageOptionsList.CollectionChanged += OnCollectionChanged;

            foreach (OutputListOption imageOption in m_assemblyOptionsList)
            {
                imageOption.PropertyChanged += OnPropertyChanged;
            }
            m_assemblyOptionsList.CollectionChanged += OnCollectionChanged;

            foreach (OutputListOption imageOption in m_partsOptionsList)
            {
                imageOption.PropertyChanged += OnPropertyChanged;
            }
            m_partsOptionsList.CollectionChanged += OnCollectionChanged;

            foreach (OutputListOption imageOption in m_layersOptionsList)
            {
                imageOption.PropertyChanged += OnPropertyChanged;
            }
            m_layersOptionsList.CollectionChanged += OnCollectionChanged;

            foreach (OutputListOption imageOption in m_pmiOptionsList)
            {
                imageOption.PropertyChanged += OnPropertyChanged;
            }
            m_pmiOptionsList.CollectionChanged += OnCollectionChanged;

            foreach (MeshOutputData imageOption in m_meshOptionsList)
            {
                imageOption.PropertyChanged += OnPropertyChanged;
            }
            m_meshOptionsList.CollectionChanged += OnCollectionChanged;

            foreach (var imageOption in m_customCadOptionsList)
            {
                imageOption.PropertyChanged += OnPropertyChanged;
            }
            m_customCadOptionsList.CollectionChanged += OnCollectionChanged;
        }

        /// <summary>
        /// Parses the plugins data to look for the converter with the class name:
        /// pellenix.publisher.plugins.Converters
        /// </summary>
        /// <param name="pluginsData">The XML data with the list of plugins</param>
        private bool GetCadConverter(string pluginsData)
        {
            // This flag stays false on every path, so success shows only as CadConverter becoming
            // non-null.
            var isCorrect = false;

            try
            {
                // Malformed or null XML throws here, and the empty catch swallows it, leaving the
                // converter unset.
                var plug = XDocument.Parse(pluginsData);
                var doc = plug.Document;
                if (doc != null)
                {
                    var pubcoreElement = plug.Element("pubcore");
                    if (pubcoreElement != null)
                    {
                        // Single needs exactly one direct plugin child with this class attribute.
                        // None or several throw, and the catch leaves m_cadConverter as it was.
                        var converterElement =
                            pubcoreElement.Elements("plugin")
                                .Single(
                                    x => (string)x.Attribute("class") == cadConverterName);
                        if (converterElement != null)
                        {
                            m_cadConverter = new ActionData(converterElement);
                            // The converter is marked enabled as soon as it is found.
                            m_cadConverter.IsEnabled = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return isCorrect;
        }
    }

    /// <summary>
    /// Plugin page model. It holds the actions read from the plugins XML, a page-level enabled
    /// flag, and Error text that is set when the plugins cannot be read.
    /// </summary>
    public class PluginAction : INotifyPropertyChanged
    {
        private bool m_isEnabled;
        private string m_error;
        private SortableObservableCollection<ActionData> m_actionData;
        private bool m_initSettings = true;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (m_initSettings)
                return;
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(sender.ToString()));
        }

        /// <summary>
        /// Gets/sets error message
        /// </summary>
        public string Error
        {
            get { return m_error; }
            set { m_error = value; }
        }

        /// <summary>
        /// Gets/sets action data collection
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public SortableObservableCollection<ActionData> ActionData
        {
            get { return m_actionData; }
            set { m_actionData = value; }
        }

        /// <summary>
        /// Gets action data collection for Xml
        /// </summary>
        [System.Xml.Serialization.XmlElement("ActionData")]
        public SortableObservableCollection<ActionData> ActionDataXML
        {
            // Returns null while the page is disabled, so the XML form carries the actions only
            // when the page is enabled.
            get { return m_isEnabled ? m_actionData : null; }
        }

        /// <summary>
        /// Gets/sets checkbox on/of
        /// </summary>
        public bool IsEnabled
        {
            get { return m_isEnabled; }
            set
            {
                if (m_isEnabled == value)
                    return;
                m_isEnabled = value;
                // The event is raised as "ActionIsEnabled", not under the property's own name, so
                // listeners must match that text.
                OnPropertyChanged("ActionIsEnabled", null);
            }
        }

        public bool IsCorrect
        {
            // True when Error is null or empty.
            get { return string.IsNullOrEmpty(Error); }
        }

        /// <summary>
        /// Creates new plugin page object
        /// </summary>
        public PluginAction()
        {
            // Starts with an empty action list and no error; no XML is read.
            m_actionData = new SortableObservableCollection<ActionData>(new List<ActionData>());
            Error = string.Empty;
            foreach (ActionData actionData in m_actionData)
            {
                actionData.PropertyChanged += OnPropertyChanged;
            }
            m_initSettings = false;
        }

        /// <summary>
        /// Creates new plugin page object
        /// </summary>
        /// <param name="currJob">Source current job xml</param>
        /// <param name="pluginsData">Source Plugins XML data</param>
        public PluginAction(SentinelJob currJob, string pluginsData)
        {
            // Reads the available actions first, then overlays option values from the job. For
            // each extern step, every action with the same name has its matching options
            // overwritten. Options missing from the step keep the values read from the plugins
            // XML. This runs whatever the step's timing; enabling is left to the derived pages.
            m_actionData = GetPluginActions(pluginsData);
            if (currJob != null && currJob.Settings.Actions != null && currJob.Settings.Actions.HasElements)
            {
                foreach (var step in currJob.Settings.Actions.ExternActions)
                {
                    foreach (var action in m_actionData)
                    {
                        if (action.ActionName.Equals(step.AssemblyClass))
                        {
                            foreach (var option in action.ActionOptionsList)
                            {
                                if (step.Options.ContainsKey(option.Name))
                                {
                                    option.Value = step.Options[option.Name].Value;
                                }
                            }
                        }
                    }
                }
            }
            // Subscribing after the values are copied, and clearing m_initSettings last, keeps
            // loading from raising events.
            foreach (var actionData in m_actionData)
            {
                actionData.PropertyChanged += OnPropertyChanged;
            }
            m_initSettings = false;
        }

        /// <summary>
        /// Returns a list of actions from the plugins xml
        /// </summary>
        /// <param name="pluginsData">The Plugins XML data</param>
        private SortableObservableCollection<ActionData> GetPluginActions(string pluginsData)
        {
            SortableObservableCollection<ActionData> list = new SortableObservableCollection<ActionData>(new List<ActionData>());
            // Empty or whitespace data sets the no-plugins error and returns an empty list.
            if (string.IsNullOrWhiteSpace(pluginsData))
            {
                Error = string.Format(Resources.PluginAction_PubCore_does_not_have_plugins);
            }
            else
            {
                try
                {
                    XDocument plug = XDocument.Parse(pluginsData);
                    var doc = plug.Document;
                    if (doc != null)
                    {
                        XElement pubcoreElement = plug.Element("pubcore");
                        if (pubcoreElement != null)
                        {
                            ActionData action;
                            // Descendants finds plugin elements at any depth under pubcore.
                            // Invisible actions and the CAD converter plugin are left out, and the
                            // rest are sorted by ActionName ascending.
                            foreach (var plugin in pubcoreElement.Descendants("plugin"))
                            {
                                action = new ActionData(plugin);
                                if (action.IsVisible && action.ActionName != "pellenix.publisher.plugins.Converters")
                                    list.Add(action);
                            }
                            // sort objects
                            list.Sort(x => x.ActionName, System.ComponentModel.ListSortDirection.Ascending);
                        }
                        else
                        {
                            Error = string.Format(Resources.PluginAction_Unable_to_process_PubCore_plugins);
                        }
                        // Checked after the pubcore branch, so a missing pubcore root ends with
                        // the no-plugins message, replacing the error set just above.
                        if (list.Count == 0)
                            Error = string.Format(Resources.PluginAction_PubCore_does_not_have_plugins);
                    }
                }
                catch (Exception exc)
                {
                    // A parse failure or a failing ActionData constructor lands here. The list is
                    // returned as built so far, possibly partly filled and unsorted, since sorting
                    // comes after the loop.
                    Error = string.Format("{0}:{1}{2}", Resources.PluginAction_Exception_occurs_on_parsing, Environment.NewLine, exc.Message);
                }
            }
            return list;
        }

        /// <summary>
        /// Fills an action list with all found plugins
        /// </summary>
        /// <param name="impFileXml">The xml document of Plugins</param>
        protected bool ParsePluginsXml(XDocument impFileXml)
        {
            // Unlike GetPluginActions, this appends to the existing ActionData collection and
            // keeps the converter plugin. It also skips any plugin whose ActionData cannot be
            // built instead of stopping. Returns false only when the root is not pubcore.
            var pubcoreElement = impFileXml.Element("pubcore");
            if (pubcoreElement != null)
            {
                ActionData action;
                foreach (var plugin in pubcoreElement.Descendants("plugin"))
                {
                    try
                    {
                        action = new ActionData(plugin);
                        if (action.IsVisible)
                            ActionData.Add(action);
                    }
                    catch
                    {
                    }
                }
                ActionData.Sort(x => x.ActionName, System.ComponentModel.ListSortDirection.Ascending);
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Post Publishing Script Option Page object
    /// </summary>
    public class PostScriptData : PluginAction
    {
        /// <summary>
        /// Creates new post publishing plugin page object
        /// </summary>
        /// <param name="currJob">Source current job xml</param>
        /// <param name="pluginsData">Source Plugins XML data</param>
        public PostScriptData(SentinelJob currJob, string pluginsData)
            : base(currJob, pluginsData)
        {
            // Same guard as the base constructor, so ApplyData never sees a null job or empty
            // Actions. It runs after the base has loaded the actions and cleared m_initSettings.
            if (currJob != null && currJob.Settings.Actions != null && currJob.Settings.Actions.HasElements)
            {
                ApplyData(currJob);
            }
        }

        /// <summary>
        /// Leaves an empty action list and no error.
        /// </summary>
        public PostScriptData()
        {
        }

        /// <summary>
        /// Reads data from CurrentJob Xml
        /// </summary>
        private void ApplyData(SentinelJob currJob)
        {
            // An action is enabled when its name matches a step ordinally and the step's When is
            // at_publish_finish or AllEmails. That also turns the page on and copies matching
            // option values. The break ends the action scan for that step at the first match, then
            // the next step is taken. Steps with other timings leave actions as the base
            // constructor set them.
            foreach (var step in currJob.Settings.Actions.ExternActions)
            {
                foreach (var action in ActionData)
                {
                    if (string.CompareOrdinal(action.ActionName, step.AssemblyClass) == 0)
                    {
                        if (
                            (step.When.Equals(ActionBase.ExecutionTime.at_publish_finish.ToString()) ||
                             step.When.Equals(ActionBase.ExecutionTime.AllEmails.ToString())))
                        {
                            action.IsEnabled = true;
                            IsEnabled = true;
                            ExternTagWrapper.Option optV;
                            foreach (var option in action.ActionOptionsList)
                            {
                                if (step.Options.TryGetValue(option.Name, out optV))
                                {
                                    option.Value = optV.Value;
                                }
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Pre Publishing Script Option Page object
    /// </summary>
    public class PreScriptData : PluginAction
    {
        /// <summary>
        /// Creates new pre publishing plugin page object
        /// </summary>
        /// <param name="currJob">Source current job xml</param>
        /// <param name="pluginsData">Source Plugins XML data</param>
        public PreScriptData(SentinelJob currJob, string pluginsData)
            : base(currJob, pluginsData)
        {
            if (currJob != null && currJob.Settings.Actions != null && currJob.Settings.Actions.HasElements)
            {
                ApplyData(currJob);
            }
        }

        /// <summary>
        /// Leaves an empty action list and no error.
        /// </summary>
        public PreScriptData()
        {
        }

        /// <summary>
        /// Fills in the options from job
        /// </summary>
        private void ApplyData(SentinelJob currJob)
        {
            // Mirrors the post-publishing version but accepts at_publish_start or AllEmails, so an
            // AllEmails step enables its action on both pages.
            foreach (var step in currJob.Settings.Actions.ExternActions)
            {
                foreach (var action in ActionData)
                {
                    if (string.CompareOrdinal(action.ActionName, step.AssemblyClass) == 0)
                    {
                        if ((step.When.Equals(ActionBase.ExecutionTime.at_publish_start.ToString()) ||
                             step.When.Equals(ActionBase.ExecutionTime.AllEmails.ToString())))
                        {
                            action.IsEnabled = true;
                            IsEnabled = true;
                            ExternTagWrapper.Option optV;
                            foreach (var option in action.ActionOptionsList)
                            {
                                if (step.Options.TryGetValue(option.Name, out optV))
                                {
                                    option.Value = optV.Value;
                                }
                            }
                            break;
                        }
                    }
                }
            }
        }
    }
}
