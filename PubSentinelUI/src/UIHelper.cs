using System;
using System.Windows;
using System.Windows.Media;


namespace PubSentinelUI
{
    public static class UIHelper
    {
        // Find parent in the visual tree
        public static T FindParent<T>(this DependencyObject child) where T : DependencyObject
        {
            //get parent item
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);

            //we've reached the end of the tree
            if (parentObject == null) 
                return null;

            //check if the parent matches the type we're looking for
            T parent = parentObject as T;
            // Returns the nearest ancestor of type T and never the starting element itself.
            // Returns null once the root has been passed.
            if (parent != null)
                return parent;
            else
                return FindParent<T>(parentObject);
        }


        //
        // Search for a child element with it's name
        //
        public static T FindChild<T>(this DependencyObject parent, string childName)
           where T : DependencyObject
        {
            // Confirm parent and childName are valid. 
            if (parent == null) return null;

            T foundChild = null;

            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            // Searches depth-first in child order, and the first match wins. Below an element of
            // type T whose name does not match, nothing is searched. With an empty childName the
            // first T found is returned. Names are compared case-sensitively, and only on
            // FrameworkElement.
            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                // If the child is not of the request child type child
                T childType = child as T;
                if (childType == null)
                {
                    // recursively drill down the tree
                    foundChild = FindChild<T>(child, childName);

                    // If the child is found, break so we do not overwrite the found child. 
                    if (foundChild != null) break;
                }
                else if (!string.IsNullOrEmpty(childName))
                {
                    var frameworkElement = child as FrameworkElement;
                    // If the child's name is set for search
                    if (frameworkElement != null && frameworkElement.Name == childName)
                    {
                        // if found then break
                        foundChild = (T)child;
                        break;
                    }
                }
                else
                {
                    // child element found.
                    foundChild = (T)child;
                    break;
                }
            }

            return foundChild;
        }

        public static string FormatFileSize(long bytes)
        {
            string[] sizes = { "GB", "MB", "KB", "Bytes" };
            long max = (long)Math.Pow(1024, sizes.Length - 1);
            foreach (string size in sizes)
            {
                // The test is strictly greater, so exactly 1024 shows as "1024 Bytes" and 1536 as
                // "1.5 KB", with ##.## keeping up to two decimals. From a terabyte up the result
                // stays in GB, for example "1024 GB". Zero and negatives end as "0 Bytes".
                if (bytes > max) 
                    return String.Format("{0:##.##} {1}", decimal.Divide(bytes, max), size);
                max /= 1024;
            }
            return "0 Bytes";
        }
    }
}
