/*
 * Adds in-place sorting to an ObservableCollection. It reorders the existing items with Move calls
 * rather than clearing and refilling, so bound views get move notifications.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace PubSentinelUI.Helpers
{
    public class SortableObservableCollection<T> : ObservableCollection<T>
    {
        public SortableObservableCollection() { }
        public SortableObservableCollection(List<T> list)
            : base(list)
        { }
        public SortableObservableCollection(IEnumerable<T> collection) : base(collection) { }

        public void Sort<TKey>(Func<T, TKey> keySelector, ListSortDirection direction)
        {
            // A direction that is neither Ascending nor Descending leaves the collection
            // untouched.
            switch (direction)
            {
                case ListSortDirection.Ascending:
                    {
                        ApplySort(Items.OrderBy(keySelector));
                        break;
                    }
                case ListSortDirection.Descending:
                    {
                        ApplySort(Items.OrderByDescending(keySelector));
                        break;
                    }
            }
        }
        public void Sort<TKey>(Func<T, TKey> keySelector, IComparer<TKey> comparer)
        {
            ApplySort(Items.OrderBy(keySelector, comparer));
        }
        /// <summary>
        /// Takes the items in sorted order and moves each from its current index to its sorted
        /// index. For [c,a,b] sorted to [a,b,c], a moves 1→0 giving [a,c,b], b moves 2→1 giving
        /// [a,b,c], and c stays at 2. IndexOf returns the first equal item, so equal duplicates
        /// resolve to the same position.
        /// </summary>
        private void ApplySort(IEnumerable<T> sortedItems)
        {
            var sortedItemsList = sortedItems.ToList();

            foreach (var item in sortedItemsList)
            {
                Move(IndexOf(item), sortedItemsList.IndexOf(item));

            }
        }
    }
}
