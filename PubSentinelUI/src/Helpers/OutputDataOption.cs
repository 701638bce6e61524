/*
 * Wraps four kinds of output settings objects so WPF can bind to them through
 * IDependencyOutputInfo. Each wrapper keeps a reference to its settings object, passes property
 * reads and writes straight through, and raises PropertyChanged after every write so bound
 * controls refresh. The data wrapper reports the output type stored in its element. The mesh, CAD
 * and image wrappers report a fixed OutputType and only raise a notification when that type is
 * assigned. OutputDataTemplateSelector picks a template from the wrapper's class and PropertyType.
 */
using PubSentinelUI.Pages;
using System.ComponentModel;

namespace PubSentinelUI.Helpers
{
    /// <summary>
    /// Binding wrapper over an OutputListOption; it is the only wrapper here whose output type is
    /// read from and written to its element.
    /// </summary>
    public class OutputDataDependencyInfo : IDependencyOutputInfo, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Set once in the constructor; every property reads and writes this object, so edits made
        /// through the wrapper land in the shared element.
        /// </summary>
        private readonly OutputListOption m_element;

        public OutputDataDependencyInfo(OutputListOption element)
        {
            m_element = element;
        }

        /// <summary>
        /// Returns element clas
        /// </summary>
        public OutputListOption Element
        {
            get { return m_element; }
        }

        #region IDependencyOutputInfo Members

        /// <summary>
        /// OutputDataTemplateSelector switches on this value to choose the Part, Assembly, Layers
        /// or PMI template.
        /// </summary>
        public OutputType PropertyType
        {
            get 
            { 
                return m_element.OutputTypeName;
            }
            set 
            { 
                m_element.OutputTypeName = value;
                if (PropertyChanged != null)
                {
                    // The event carries the element's property name OutputTypeName.
                    PropertyChanged(this, new PropertyChangedEventArgs("OutputTypeName"));
                }
            }
        }

        /// <summary>
        /// Each setter writes the element first and notifies afterwards, so handlers reading the
        /// wrapper see the new value.
        /// </summary>
        public string OutputPath
        {
            get { return m_element.OutputPath;}
            set
            {
                // Setting the path leaves IsDefaultPath as it was; the two are written separately.
                m_element.OutputPath = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("OutputPath"));
                }
            }
        }

        /// <summary>
        /// Flag kept in the element beside the path; DefaultPathConverter shows the Default
        /// resource string when its bool input is true.
        /// </summary>
        public bool IsDefaultPath
        {
            get { return m_element.IsDefaultPath; }
            set
            {
                m_element.IsDefaultPath = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsDefaultPath"));
                }
            }
        }

        /// <summary>
        /// Forwarded to the element and announced under the name OutputFormat.
        /// </summary>
        public OutputFormatType OutputFormat
        {
            get { return m_element.OutputFormat; }
            set
            {
                m_element.OutputFormat = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("OutputFormat"));
                }
            }
        }

        /// <summary>
        /// Forwarded to the element and announced under the name IsEnabled.
        /// </summary>
        public bool IsEnabled
        {
            get { return m_element.IsEnabled; }
            set
            {
                m_element.IsEnabled = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsEnabled"));
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// This is a helper class to allow binding - similar to 
    /// ImporterDependencyPropertyInfo
    /// </summary>
    public class OutputMeshDependencyInfo : IDependencyOutputInfo, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The mesh settings this wrapper forwards to, fixed for the wrapper's lifetime.
        /// </summary>
        private readonly MeshOutputData m_element;

        public OutputMeshDependencyInfo(MeshOutputData element)
        {
            m_element = element;
        }

        /// <summary>
        /// Returns element clas
        /// </summary>
        public MeshOutputData Element
        {
            get { return m_element; }
        }

        #region IDependencyOutputInfo Members

        /// <summary>
        /// Always Mesh; the setter discards the assigned value and only raises PropertyChanged for
        /// PropertyType.
        /// </summary>
        public OutputType PropertyType
        {
            get 
            { 
                return  OutputType.Mesh;
            }
            set 
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("PropertyType"));
                }
            }
        }

        /// <summary>
        /// Path, default-path flag, format and enabled state all pass straight through to the mesh
        /// element, each followed by its own notification.
        /// </summary>
        public string OutputPath
        {
            get { return m_element.OutputPath;}
            set
            {
                m_element.OutputPath = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("OutputPath"));
                }
            }
        }

        public bool IsDefaultPath
        {
            get { return m_element.IsDefaultPath; }
            set
            {
                m_element.IsDefaultPath = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsDefaultPath"));
                }
            }
        }

        public OutputFormatType OutputFormat
        {
            get { return m_element.OutputFormat; }
            set
            {
                m_element.OutputFormat = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("OutputFormat"));
                }
            }
        }

        public bool IsEnabled
        {
            get { return m_element.IsEnabled; }
            set
            {
                m_element.IsEnabled = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsEnabled"));
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// This is a helper class to allow binding - similar to 
    /// ImporterDependencyPropertyInfo
    /// </summary>
    public class OutputCadDependencyInfo : IDependencyOutputInfo, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The CAD settings this wrapper forwards to, fixed for the wrapper's lifetime.
        /// </summary>
        private readonly CadOutputData m_element;

        public OutputCadDependencyInfo(CadOutputData element)
        {
            m_element = element;
        }

        /// <summary>
        /// Returns element clas
        /// </summary>
        public CadOutputData Element
        {
            get { return m_element; }
        }

        #region IDependencyOutputInfo Members

        /// <summary>
        /// Always Custom; the selector maps CAD wrappers to CustomOutputDataTemplate, and the
        /// setter only raises a notification.
        /// </summary>
        public OutputType PropertyType
        {
            get 
            { 
                return OutputType.Custom;
            }
            set 
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("PropertyType"));
                }
            }
        }

        public string OutputPath
        {
            get { return m_element.OutputPath;}
            set
            {
                m_element.OutputPath = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("OutputPath"));
                }
            }
        }

        public bool IsDefaultPath
        {
            get { return m_element.IsDefaultPath; }
            set
            {
                m_element.IsDefaultPath = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsDefaultPath"));
                }
            }
        }

        /// <summary>
        /// CAD wrappers expose OutputCadFormat of type OutputCadType instead of OutputFormat.
        /// </summary>
        public OutputCadType OutputCadFormat
        {
            get { return m_element.OutputCadFormat; }
            set
            {
                m_element.OutputCadFormat = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("OutputCadFormat"));
                }
            }
        }

        public bool IsEnabled
        {
            get { return m_element.IsEnabled; }
            set
            {
                m_element.IsEnabled = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsEnabled"));
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Binding wrapper over an OutputImageOption, exposing image size, format and path; the
    /// selector's fallback image template covers it.
    /// </summary>
    public class OutputImageDependencyInfo : IDependencyOutputInfo, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private readonly OutputImageOption m_element;

        public OutputImageDependencyInfo(OutputImageOption element)
        {
            m_element = element;
        }

        #region Implementation of IDependencyOutputInfo

        /// <summary>
        /// Always Image; assigning it changes nothing but still raises PropertyChanged.
        /// </summary>
        public OutputType PropertyType
        {
            get { return OutputType.Image; }
            set
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("PropertyType"));
                }
            }
        }

        /// <summary>
        /// Height and Width are handed to the element as given, with no range check here.
        /// </summary>
        public int Height
        {
            // Element returns m_element, so these properties touch the same object as the other
            // wrappers' fields.
            get { return Element.Height; }
            set
            {
                Element.Height = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Height"));
                }
            }
        }

        public OutputFormatImageType ImageType
        {
            get { return Element.ImageType; }
            set
            {
                Element.ImageType = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ImageType"));
                }
            }
        }

        /// <summary>
        /// Image wrappers expose ImgPath rather than OutputPath.
        /// </summary>
        public string ImgPath
        {
            get { return Element.ImgPath; }
            set
            {
                Element.ImgPath = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ImgPath"));
                }
            }
        }

        public bool IsDefaultPath
        {
            get { return Element.IsDefaultPath; }
            set
            {
                Element.IsDefaultPath = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsDefaultPath"));
                }
            }
        }

        public int Width
        {
            get { return Element.Width; }
            set
            {
                Element.Width = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Width"));
                }
            }
        }

        public OutputImageOption Element
        {
            get { return m_element; }
        }

        #endregion
    }
}
