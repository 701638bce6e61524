namespace PubServiceMonitor.Properties
{
    /// <summary>Strongly typed access to Resources.resx (the title string and the browse button image).</summary>
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("PubServiceMonitor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string CENTRO_Service_Monitor
        {
            get { return ResourceManager.GetString("CENTRO_Service_Monitor", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap folder_publisher
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("folder_publisher", resourceCulture); }
        }
    }
}
