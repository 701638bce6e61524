/*
 * Chooses the WPF data template for an output settings row from the wrapper's class and, for
 * OutputDataDependencyInfo, from its PropertyType.
 */
using System.Windows;
using System.Windows.Controls;
using PubSentinelUI.Pages;

namespace PubSentinelUI.Helpers
{
    public class OutputDataTemplateSelector : DataTemplateSelector
    {
        #region Implementation of DataTemplateSelector

        /// <summary>
        /// Each property holds the template for one output kind; one left unset is returned as
        /// null.
        /// </summary>
        public DataTemplate ImageOutputDataTemplate { get; set; }
        public DataTemplate PartsOutputDataTemplate { get; set; }
        public DataTemplate LayersOutputDataTemplate { get; set; }
        public DataTemplate AssemblyOutputDataTemplate { get; set; }
        public DataTemplate PmiOutputDataTemplate { get; set; }
        public DataTemplate CustomOutputDataTemplate { get; set; }
        public DataTemplate MeshOutputDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is OutputDataDependencyInfo)
            {
                var eleInfo = item as OutputDataDependencyInfo;
                // A data wrapper whose type is none of the four below falls past the mesh and CAD
                // checks to ImageOutputDataTemplate.
                switch (eleInfo.PropertyType)
                {
                    case OutputType.Part:
                    {
                        return PartsOutputDataTemplate;
                    }
                    case OutputType.Assembly:
                    {
                        return AssemblyOutputDataTemplate;
                    }
                    case OutputType.Layers:
                    {
                        return LayersOutputDataTemplate;
                    }
                    case OutputType.PMI:
                    {
                        return PmiOutputDataTemplate;
                    }
                }
            }

            if (item is OutputMeshDependencyInfo)
            {
                return MeshOutputDataTemplate;
            }

            // CAD wrappers get the custom template, and anything else, including image wrappers
            // and unknown items, gets the image template.
            return item is OutputCadDependencyInfo ? CustomOutputDataTemplate : ImageOutputDataTemplate;
        }

        #endregion
    }
}
