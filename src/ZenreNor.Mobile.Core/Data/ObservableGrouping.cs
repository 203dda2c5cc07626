/*
 * Pairs a key with an observable collection of elements, so grouped data can be exposed as an
 * IGrouping that still raises collection change notifications. Because the constructor is
 * internal, For is the way to build one from outside.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZenreNor.Mobile.Core.Data
{
    public static class ObservableGrouping
    {
        public static ObservableGrouping<TKey, TElement> For<TKey, TElement>(TKey key, IEnumerable<TElement> elements)
        {
            return new ObservableGrouping<TKey, TElement>(key, elements);
        }
    }

    public class ObservableGrouping<TKey, TElement>
        : ObservableCollection<TElement>, IGrouping<TKey, TElement>
    {
        internal ObservableGrouping(TKey key, IEnumerable<TElement> elements)
            : base(elements)
        {
            Key = key;
        }

        public TKey Key { get; }
    }
}
