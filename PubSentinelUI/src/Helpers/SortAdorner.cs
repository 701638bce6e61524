/*
 * Adorner that records the sort direction given for the adorned element; it overrides no
 * rendering.
 */
using System.Windows;
using System.Windows.Documents;
using System.ComponentModel;

namespace PubSentinelUI.Helpers
{
    public class SortAdorner : Adorner
    {
        public SortAdorner(UIElement element, ListSortDirection dir)
            : base(element)
        {
            Direction = dir;
        }

        public ListSortDirection Direction { get; private set; }
    }
}
