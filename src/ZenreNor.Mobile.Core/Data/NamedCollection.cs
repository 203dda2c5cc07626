using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Collection of data with a identifiable title
    /// </summary>
    public class NamedCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Used to identify the collection
        /// </summary>
        public string Title { get; private set; }

        /// <summary>
        /// Instantiates a new instance of the <see cref="NamedCollection{T}"/> class
        /// </summary>
        /// <param name="title">Title to give the collection</param>
        /// <param name="collection">Collection to initialize the object with</param>
        public NamedCollection(string title, IEnumerable<T> collection) : base(collection)
        {
            // The title is fixed at construction; only the items raise change notifications.
            Title = title;
        }
    }
}
