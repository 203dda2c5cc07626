using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering
{
    /// <summary>
    /// A <see cref="FilterBase"/> that holds a list of children, e.g. the groups of a root or the
    /// filters of a group, and reports changes to that list.
    /// </summary>
    /// <typeparam name="T">The type of the children.</typeparam>
    public abstract class FilterBase<T> : FilterBase, IList<T>, INotifyCollectionChanged
    {
        private readonly ObservableCollection<T> _items = new ObservableCollection<T>();

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterBase{T}"/> class without children.
        /// </summary>
        protected FilterBase()
        {
            _items.CollectionChanged += (sender, e) =>
            {
                // A child shares the binding context of its list, as the children of a layout do.
                foreach (BindableObject child in e.NewItems?.OfType<BindableObject>() ?? Enumerable.Empty<BindableObject>())
                {
                    SetInheritedBindingContext(child, BindingContext);
                }

                CollectionChanged?.Invoke(this, e);
            };
        }

        /// <inheritdoc />
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            foreach (BindableObject child in _items.OfType<BindableObject>())
            {
                SetInheritedBindingContext(child, BindingContext);
            }
        }

        /// <summary>
        /// Occurs when a child is added, removed, replaced or moved, or the children are cleared.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Gets the number of children.
        /// </summary>
        public int Count => _items.Count;

        bool ICollection<T>.IsReadOnly => false;

        /// <summary>
        /// Gets or sets the child at the index.
        /// </summary>
        public T this[int index]
        {
            get => _items[index];
            set => _items[index] = value;
        }

        /// <summary>
        /// Adds a child at the end.
        /// </summary>
        public void Add(T item) => _items.Add(item);

        /// <summary>
        /// Removes all children.
        /// </summary>
        public void Clear() => _items.Clear();

        /// <summary>
        /// Tells whether the child is in the list.
        /// </summary>
        public bool Contains(T item) => _items.Contains(item);

        /// <summary>
        /// Copies the children to the array, starting at the index.
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex) => _items.CopyTo(array, arrayIndex);

        /// <summary>
        /// Returns an enumerator over the children.
        /// </summary>
        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => _items.GetEnumerator();

        /// <summary>
        /// Returns the index of the child, or -1.
        /// </summary>
        public int IndexOf(T item) => _items.IndexOf(item);

        /// <summary>
        /// Inserts a child at the index.
        /// </summary>
        public void Insert(int index, T item) => _items.Insert(index, item);

        /// <summary>
        /// Removes the child; returns whether it was in the list.
        /// </summary>
        public bool Remove(T item) => _items.Remove(item);

        /// <summary>
        /// Removes the child at the index.
        /// </summary>
        public void RemoveAt(int index) => _items.RemoveAt(index);
    }
}
