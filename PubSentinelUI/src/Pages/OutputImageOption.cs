/*
 * Holds the size, image format, save path and on/off state of an output thumbnail, and raises
 * PropertyChanged whenever a setter actually changes a value, so a bound view can follow edits.
 * Constructors write the fields directly and clear m_initSettings as their last step, so values
 * loaded at construction raise no events. The format enters as MIME text through the string
 * constructor and is turned back into MIME text by GetImageTypeString.
 */
using System.ComponentModel;
using System;
using PubSentinelUI.Properties;

namespace PubSentinelUI.Pages
{
    /// <summary>
    /// Thumbnail output settings. A null or empty image path means the default location is used.
    /// </summary>
    public class OutputImageOption : INotifyPropertyChanged
    {
        /// <summary>
        /// Guard read by OnPropertyChanged; each constructor sets it to false last, and from then
        /// on every changing setter raises its event.
        /// </summary>
        bool m_initSettings = true;
        bool m_isDefaultPath;
        OutputFormatImageType m_imageType;
        private string m_imgPath = String.Empty;
        bool m_isEnabled;
        int m_width;
        int m_height;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copying the handler to a local before the null check means the delegate that is invoked
        /// is the same one that was tested.
        /// </summary>
        protected void OnPropertyChanged(String name)
        {
            if (m_initSettings)
                return;

            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        public bool IsDefaultPath
        {
            get
            {
                return m_isDefaultPath;
            }
            // Toggling this always clears ImgPath, so switching back to a custom path starts from
            // an empty path.
            set
            {
                if (m_isDefaultPath == value)
                    return;

                m_isDefaultPath = value;
                // ImgPath raises its own event only when the old path was non-empty, so a toggle
                // raises either ImgPath then IsDefaultPath, or only IsDefaultPath.
                ImgPath = String.Empty;
                OnPropertyChanged("IsDefaultPath");
            }
        }

        public OutputFormatImageType ImageType
        {
            get
            {
                return m_imageType;
            }
            set
            {
                if (m_imageType == value)
                    return;

                m_imageType = value;
                OnPropertyChanged("ImageType");
            }
        }

        public String ImgPath
        {
            get
            {
                return m_imgPath;
            }
            set
            {
                // If a constructor left m_imgPath null, String.Compare still works, ranking null
                // below any string. So any non-null value, even an empty one, is then stored and
                // raises the event. The comparison is culture-sensitive and case-sensitive.
                if (value == null || String.Compare(m_imgPath, value) == 0)
                    return;

                m_imgPath = value;
                OnPropertyChanged("ImgPath");
            }
        }

        public bool IsEnabled
        {
            get
            {
                return m_isEnabled;
            }
            set
            {
                if (m_isEnabled == value)
                    return;

                m_isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }

        public int Width
        {
            get
            {
                return m_width;
            }
            set
            {
                // No range check is made, so zero or negative widths are stored as given.
                if (m_width == value)
                    return;

                m_width = value;
                OnPropertyChanged("Width");
            }
        }        

        public int Height
        {
            get
            {
                return m_height;
            }
            set
            {
                // Like Width, any int is accepted, including zero or a negative value.
                if (m_height == value)
                    return;
                m_height = value;
                OnPropertyChanged("Height");
            }
        }

        /// <summary>
        /// Defaults to a 120x120 JPEG thumbnail, disabled, at the default path.
        /// </summary>
        public OutputImageOption()
        {            
            m_height = 120;
            m_width = 120;
            m_isEnabled = false;
            m_imgPath = String.Empty;
            m_imageType = OutputFormatImageType.Jpg;
            m_isDefaultPath = true;
            m_initSettings = false;
        }

        /// <summary>
        /// Matches MIME types regardless of case; an unknown type falls back to Jpg. A null imgType
        /// throws. "image/jpg" is accepted on input, but GetImageTypeString writes back
        /// "image/jpeg".
        /// </summary>
        public OutputImageOption(int width, int height, String imgType, String imgPath)
        {
            // Set before the switch so that a type with no matching case, e.g. "image/webp",
            // leaves Jpg in place.
            m_imageType = OutputFormatImageType.Jpg;
            // Both sized constructors start enabled, unlike the parameterless one, which starts
            // disabled.
            m_isEnabled = true;
            m_width = width;
            m_height = height;
            // A null imgType throws here, before any path or size check.
            switch (imgType.ToLowerInvariant())
            {
                case "image/bmp":
                    {
                        m_imageType = OutputFormatImageType.Bmp;
                        break;
                    }
                case "image/jpeg":
                    {
                        m_imageType = OutputFormatImageType.Jpg;
                        break;
                    }
                case "image/jpg":
                    {
                        m_imageType = OutputFormatImageType.Jpg;
                        break;
                    }
                case "image/gif":
                    {
                        m_imageType = OutputFormatImageType.Gif;
                        break;
                    }
                case "image/png":
                    {
                        m_imageType = OutputFormatImageType.Png;
                        break;
                    }
                case "image/tiff":
                    {
                        m_imageType = OutputFormatImageType.Tiff;
                        break;
                    }
            }

            // A null path is stored as given here, unlike through the ImgPath setter, which
            // rejects null.
            m_imgPath = imgPath;
            // For example, a null or "" path gives IsDefaultPath true, while "thumbs" gives false
            // and is kept as the custom path.
            m_isDefaultPath = String.IsNullOrEmpty(imgPath);
            m_initSettings = false;
        }

        /// <summary>
        /// The enum is stored as given, with no mapping or fallback, and a null path is kept as
        /// null just as in the string overload.
        /// </summary>
        public OutputImageOption(int width, int height, OutputFormatImageType imgType, String imgPath)
        {
            m_isEnabled = true;
            m_width = width;
            m_height = height;
            m_imageType = imgType;            
            m_imgPath = imgPath;
            m_isDefaultPath = String.IsNullOrEmpty(imgPath);
            m_initSettings = false;
        }

        /// <summary>
        /// Reads the format through ImageType, so the result always matches the current setting.
        /// Bmp, Gif, Png and Tiff round-trip unchanged through the string constructor.
        /// </summary>
        public string GetImageTypeString()
        {
            switch (ImageType)
            {
                case OutputFormatImageType.Bmp:
                    return "image/bmp";           
                case OutputFormatImageType.Gif:
                    return "image/gif";                    
                case OutputFormatImageType.Jpg:
                    return "image/jpeg";                    
                case OutputFormatImageType.Png:
                    return "image/png";                    
                case OutputFormatImageType.Tiff:
                    return "image/tiff";                    
                // Only reached for a value outside the named image types.
                default:
                    return String.Empty;                    
            }            
        }
    }
}
