using System.Collections.Generic;
using System.Linq;
using ZenreNor.MacAllan;

namespace ZenreNor.Framework.ContextProvider
{
    /// <summary>
    /// A context provider over a fixed list of objects and collections.
    /// </summary>
    internal sealed class ListContextProvider : IContextProvider
    {
        private readonly List<object> _items;

        private ListContextProvider(IEnumerable<object> items)
        {
            _items = items.ToList();
        }

        /// <summary>
        /// Gets a provider without any object or collection.
        /// </summary>
        public static ListContextProvider Empty { get; } = new ListContextProvider(Enumerable.Empty<object>());

        public bool IsEmpty => _items.Count == 0;

        /// <summary>
        /// The list has no categories, so only the class id filters; a null class id matches all.
        /// </summary>
        public IEnumerable<object> GetObjectsByClassId(string classId, ExportToContextCategory category)
            => GetObjects().Where(item => classId == null || ObjectHelper.GetClassId(item) == classId);

        public IEnumerable<object> GetCollectionsByClassId(string classId, ExportToContextCategory category)
            => GetCollections().Where(item => classId == null || ObjectHelper.GetClassId(item) == classId);

        public IEnumerable<object> GetObjects() => _items.Where(item => ObjectHelper.IsAssignableFromObject(item.GetType()));

        public IEnumerable<object> GetCollections() => _items.Where(item => ObjectHelper.IsAssignableFromCollection(item.GetType()));
    }
}
