/*
 * An observable collection tagged with a group key for grouped lists. The constructor fills Items
 * directly, so no change notifications fire during setup.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zenmelio.Helpers
{
    public class CollectionGrouping<K, T> : ObservableCollection<T>
    {
        public K Key { get; private set; }

        public int NumItems { get { return Items.Count; } }

        public CollectionGrouping(K key, IEnumerable<T> items)
        {
            Key = key;
            foreach (var item in items)
                Items.Add(item);
        }
    }
}
