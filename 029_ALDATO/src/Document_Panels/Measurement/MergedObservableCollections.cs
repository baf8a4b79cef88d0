/*
 * Presents two observable collections as one read-only sequence for a list binding. The items of
 * the first come before the items of the second, Count adds both counts, and Contains checks
 * whichever collection matches the item's type. Any change in either source is forwarded as a
 * Reset, so a bound view rebuilds instead of mapping indexes from one source into the merged
 * order. Add, Clear, Remove and CopyTo throw NotSupportedException.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace ALDATO.Document_Panels.Measurement
{
    public class MergedObservableCollections<T1, T2> : ICollection<object>, INotifyPropertyChanged, INotifyCollectionChanged
    {
        private readonly ObservableCollection<T1> _coll1;
        private readonly ObservableCollection<T2> _coll2;

        public MergedObservableCollections(ObservableCollection<T1> coll1, ObservableCollection<T2> coll2)
        {
            _coll1 = coll1;
            if (_coll1 is INotifyPropertyChanged npc)
                npc.PropertyChanged += (sender, args) => PropertyChanged?.Invoke(this, args);
            // Reset is raised instead of passing on the original args, because an index in one
            // source is not the index in the merged sequence: index 0 of the second source sits at
            // position coll1.Count.
            if (_coll1 is INotifyCollectionChanged clc) 
                clc.CollectionChanged += (sender, args) => CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            _coll2 = coll2;
            if (_coll2 is INotifyPropertyChanged npc2)
                npc2.PropertyChanged += (sender, args) => PropertyChanged?.Invoke(sender, args);
            if (_coll2 is INotifyCollectionChanged clc2)
                clc2.CollectionChanged += (sender, args) => CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public IEnumerator<object> GetEnumerator() => _coll1.OfType<object>().Concat(_coll2.OfType<object>()).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => _coll1.OfType<object>().Concat(_coll2.OfType<object>()).GetEnumerator();
        public void Add(object item) => throw new System.NotSupportedException();
        public void Clear() => throw new System.NotSupportedException();
        public bool Contains(object item)
        {
            // An item that is both a T1 and a T2 is looked up only in the first collection.
            if (item is T1 element1)
                return _coll1.Contains(element1);
            return item is T2 element2 && _coll2.Contains(element2);
        }

        public void CopyTo(object[] array, int arrayIndex) => throw new System.NotSupportedException();
        public bool Remove(object item) => throw new System.NotSupportedException();

        public int Count => _coll1.Count + _coll2.Count;
        public bool IsReadOnly => true;

        public event PropertyChangedEventHandler PropertyChanged;
        public event NotifyCollectionChangedEventHandler CollectionChanged;
    }
}
