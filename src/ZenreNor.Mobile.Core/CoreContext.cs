using System.Collections.Generic;
using System.Linq;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core
{
    /// <summary>
    /// The context of an action execution: the objects and collections that screens publish through the <see cref="IContextProvider"/>,
    /// looked up by class identifier.
    /// </summary>
    public sealed class CoreContext : IContext
    {
        /// <summary>
        /// Creates a context over the given provider; without a provider the context is empty.
        /// </summary>
        public CoreContext(IContextProvider contextProvider)
        {
            ContextProvider = contextProvider;
        }

        /// <summary>
        /// Gets the provider of the published objects and collections.
        /// </summary>
        public IContextProvider ContextProvider { get; }

        /// <summary>
        /// Gets whether nothing is published to this context.
        /// </summary>
        public bool IsEmpty => ContextProvider == null || ContextProvider.IsEmpty;

        /// <summary>
        /// Gets the first published value of type <typeparamref name="T"/> with the class id (any class id when null) in the category of
        /// the search options. Without an exact match, a value outside the category is taken when the category has none.
        /// </summary>
        public T GetValue<T>(string classId, ContextSearchOptions searchOptions) where T : class
        {
            if (ContextProvider == null)
            {
                return null;
            }

            var value = Find<T>(classId, searchOptions.Category);
            if (value == null && !searchOptions.ExactMatch)
            {
                value = Find<T>(classId, ExportToContextCategory.None);
            }

            return value;
        }

        /// <summary>
        /// Gets all published objects followed by all published collections.
        /// </summary>
        public IEnumerable<object> GetObjectsAndCollections()
        {
            return ContextProvider == null
                ? Enumerable.Empty<object>()
                : ContextProvider.GetObjects().Concat(ContextProvider.GetCollections());
        }

        private T Find<T>(string classId, ExportToContextCategory category) where T : class
        {
            bool isCollection = typeof(HiXCollectionReference).IsAssignableFrom(typeof(T));
            IEnumerable<object> values;
            if (classId == null)
            {
                values = isCollection ? ContextProvider.GetCollections() : ContextProvider.GetObjects();
            }
            else
            {
                values = isCollection
                    ? ContextProvider.GetCollectionsByClassId(classId, category)
                    : ContextProvider.GetObjectsByClassId(classId, category);
            }

            return values?.OfType<T>().FirstOrDefault();
        }
    }
}
