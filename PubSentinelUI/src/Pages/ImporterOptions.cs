/*
 * Loads importer options from an XML string into one sorted, observable list for the UI. The
 * string constructor parses the document, and GetImporters walks each importer element and merges
 * options that share a Name across importers. Problems are stored as text in Error, which drives
 * IsCorrect. Option objects forward their PropertyChanged through OnPropertyChanged once
 * construction has finished, and Reset restores edited options to their defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Xml.Linq;
using PubSentinelUI.Helpers;
using PubSentinelUI.Properties;

namespace PubSentinelUI.Pages
{
    public class ImporterOptions: INotifyPropertyChanged
    {
        #region Fields

        String m_error;
        bool m_initSettings = true;
        SortableObservableCollection<ImporterOption> m_importerOptionsList;
        /// <summary>
        /// Namespace for the importers, importer, options and option elements, taken from a
        /// resource string; displayName attributes are read without a namespace.
        /// </summary>
        readonly XNamespace m_ai = Resources.ImporterOptions_Pellenix_Namespace;

        #endregion //Fields

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Uses sender.ToString() as the property name and ignores the incoming args; nothing is
        /// raised during construction.
        /// </summary>
        protected void OnPropertyChanged(Object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (m_initSettings) 
                return;

            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(sender.ToString()));
        }

        #endregion //Events

        #region Constructors

        public ImporterOptions()
        {
            m_importerOptionsList = new SortableObservableCollection<ImporterOption>(new List<ImporterOption>());
            Error = String.Empty;
            foreach (var importerOption in m_importerOptionsList)
            {
                importerOption.PropertyChanged += OnPropertyChanged;
            }
            m_initSettings = false;         
        }

        public ImporterOptions(String importersData)
        {
            m_importerOptionsList = new SortableObservableCollection<ImporterOption>(new List<ImporterOption>());
            Error = String.Empty;             
            try
            {
                // A malformed string throws here and is caught below, where the exception message
                // is turned into Error.
                XDocument importersXml = XDocument.Parse(importersData);
                if (importersXml.Document != null)
                {
                    GetImporters(importersXml);
                } 
                // An empty result counts as an error even when parsing succeeded, and this message
                // replaces any per-importer error set in GetImporters.
                if (m_importerOptionsList.Count == 0)
                {
                    Error = Resources.ImporterOptions_PubCore_does_not_support_importers;
                }
            }
            catch (Exception ex)
            {
                Error = String.Format("{0}:{1}{2}", Resources.ImporterOptions_Exception_occurs_on_opening_of_PubCore_importers_XML, Environment.NewLine, ex.Message);
            }
            // Subscription happens after merging, so only the option objects kept in the list
            // forward changes.
            foreach (var importerOption in m_importerOptionsList)
            {
                importerOption.PropertyChanged += OnPropertyChanged;
            }
            m_initSettings = false;
        }

        private void GetImporters(XDocument importersData)
        {
            var rootNode = importersData.Element(m_ai + "importers");
            if (rootNode != null)
            {
                foreach (var importerNode in rootNode.Descendants(m_ai + "importer"))
                {
                    try
                    {
                        // Either spelling of the attribute is accepted; an importer without a
                        // non-empty display name, or without an options element, is skipped.
                        XAttribute dNameAtrribute = importerNode.Attribute("displayName") ?? importerNode.Attribute("displayname");
                        var importerDisplayName = dNameAtrribute != null ? dNameAtrribute.Value : "";
                        if (String.IsNullOrEmpty(importerDisplayName))
                            continue;

                        var optionsNode = importerNode.Element(m_ai + "options");
                        if (optionsNode == null) 
                            continue;

                        foreach (var optionNode in optionsNode.Descendants(m_ai + "option"))
                        {                           
                            bool isChangeValue = false;
                            ImporterOption newOption = new ImporterOption(optionNode, true, importerDisplayName);
                            // Linear search for an existing option with the same Name, using a
                            // culture-sensitive, case-sensitive comparison. On a match only the
                            // new option's first importer entry is added and its other values are
                            // dropped, e.g. importers A and B that both have option "x" give one
                            // entry whose Importers holds A, then B.
                            foreach (ImporterOption option in ImporterOptionsList)
                            {
                                if (newOption.Name.CompareTo(option.Name) == 0)
                                {
                                    option.Importers.Add(newOption.Importers[0]);
                                    isChangeValue = true;
                                    break;
                                }
                            }
                            if (!isChangeValue)
                            {
                                m_importerOptionsList.Add(newOption);
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // A failure inside one importer is recorded here and the loop continues
                        // with the next importer, keeping options already added; a later failure
                        // overwrites an earlier message.
                        Error = String.Format("{0}:{1}{2}", Resources.ImporterOptions_Exception_occurs_on_parsing, Environment.NewLine, ex.Message);
                    }
                }
                if (m_importerOptionsList.Count > 0)
                {
                    // Sorted once, by DisplayName ascending, after all importers have been read.
                    m_importerOptionsList.Sort(iopt => iopt.DisplayName, ListSortDirection.Ascending);
                }
            }            
        }
        #endregion //Constructors

        #region Properties       
        public bool IsCorrect
        { 
            get
            {
                return String.IsNullOrEmpty(Error);
            }
        }        

        public String Error
        {
            get
            {
                return m_error;
            }
            set
            {
                m_error = value;
            }
        }        

        public SortableObservableCollection<ImporterOption> ImporterOptionsList
        {
            get
            {
                return m_importerOptionsList;
            }
            set
            {
                m_importerOptionsList = value;
            }
        }            
        #endregion //Properties
        #region Methods

        /// <summary>
        /// Resets every option whose IsUpdated is set to its DefaultValue and returns true if at
        /// least one was reset.
        /// </summary>
        public bool Reset()
        {
            bool result = false;
            foreach (ImporterOption option in ImporterOptionsList)
            {
                if (option.IsUpdated)
                {
                    option.Value = option.DefaultValue;
                    result = true;
                }
            }
            return result;
        }
        #endregion //Methods
    }
}
