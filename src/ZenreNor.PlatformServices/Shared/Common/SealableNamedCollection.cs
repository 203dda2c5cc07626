using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Common
{
    /// <summary>
    /// Represents a mutable collection of items that can be locked.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public sealed class SealableNamedCollectionItems<T> : List<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SealableNamedCollectionItems{T}"/> class.
        /// </summary>
        public SealableNamedCollectionItems() { }
    }

    /// <summary>
    /// Represents a collection of items with a name that can be locked.
    /// Items can also be accessed by using their name property.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public class SealableNamedCollection<T> : IList<T>, IReadOnlyList<T>, ISealable where T : INamedItem
    {
        /// <summary>
        /// Set only between the deserialization callbacks, so that items can be restored even when
        /// the stored locked flag is true.
        /// </summary>
        [NonSerialized]
        private bool _isDeserializing;

        [DataMember(Name = "Locked")]
        private bool _locked;
        [DataMember(Name = "IgnoreCase")]
        private bool _ignoreCase;

        [NonSerialized]
        private Dictionary<string, int> _index;

        /// <summary>
        /// Set by the constructor only; when true the first enumeration seals the collection.
        /// </summary>
        [NonSerialized]
        private bool _sealOnEnumeration;

        /// <summary>
        /// The initializer does not run when the data-contract serializer creates this object,
        /// which is why OnDeserializedInternal replaces a null list.
        /// </summary>
        [DataMember(Name = "Items")]
        private SealableNamedCollectionItems<T> _data = new SealableNamedCollectionItems<T>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SealableNamedCollection{T}"/> class.
        /// </summary>
        /// <param name="dictionary">The dictionary.</param>
        public SealableNamedCollection(Dictionary<string, T> dictionary)
        {
            // The index has to exist before Add. This overload keeps _ignoreCase false, so names
            // are matched case-sensitively; the dictionary's own keys are ignored, and only each
            // value's Name is used.
            InitializeIndexComparer();
            foreach (var kvp in dictionary)
            {
                Add(kvp.Value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SealableNamedCollection{T}"/> class.
        /// </summary>
        /// <param name="dictionary">The dictionary.</param>
        /// <param name="ignoreCase">if set to <c>true</c> [ignore case].</param>
        public SealableNamedCollection(Dictionary<string, T> dictionary, bool ignoreCase)
        {
            _ignoreCase = ignoreCase;
            InitializeIndexComparer();
            foreach (var kvp in dictionary)
            {
                Add(kvp.Value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SealableNamedCollection{T}"/> class.
        /// </summary>
        /// <param name="collection">The collection.</param>
        public SealableNamedCollection(IList<T> collection)
        {
            InitializeIndexComparer();
            foreach (var item in collection)
            {
                Add(item);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SealableNamedCollection{T}"/> class
        /// with a field that specifies whether the index comparer is case insensitive.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <param name="ignoreCase">if set to <c>true</c> [ignore case].</param>
        public SealableNamedCollection(IList<T> collection, bool ignoreCase)
        {
            _ignoreCase = ignoreCase;
            InitializeIndexComparer();
            foreach (var item in collection)
            {
                Add(item);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SealableNamedCollection{T}"/> class.
        /// </summary>
        public SealableNamedCollection()
        {
            InitializeIndexComparer();
        }        
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SealableNamedCollection{T}"/> class
        /// with a field that specifies whether the index comparer is case insensitive.
        /// </summary>
        /// <param name="ignoreCase">if set to <c>true</c> [ignore case].</param>
        public SealableNamedCollection(bool ignoreCase)
        {
            _ignoreCase = ignoreCase;
            InitializeIndexComparer();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SealableNamedCollection{T}"/> class
        /// that seals itself (and its items) the first time it is enumerated.
        /// </summary>
        /// <param name="ignoreCase">if set to <c>true</c> [ignore case].</param>
        /// <param name="sealOnEnumeration">if set to <c>true</c> the first enumeration seals the collection.</param>
        public SealableNamedCollection(bool ignoreCase = false, bool sealOnEnumeration = false)
        {
            _ignoreCase = ignoreCase;
            _sealOnEnumeration = sealOnEnumeration;
            InitializeIndexComparer();
        }

        /// <summary>
        /// Called when deserializing.
        /// </summary>
        /// <param name="context">The context.</param>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            _isDeserializing = true;
        }

        /// <summary>
        /// Called when deserialized.
        /// </summary>
        /// <param name="context">The context.</param>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            OnDeserializedInternal();
            _isDeserializing = false;
        }

        /// <summary>
        /// Initializes the index comparer.
        /// </summary>
        protected void InitializeIndexComparer()
        {
            // The comparer is fixed when the index is created. Changing _ignoreCase afterwards has
            // no effect until this method runs again, and running it again discards all entries.
            _index = new Dictionary<string, int>(_ignoreCase ? StringComparer.OrdinalIgnoreCase : (IEqualityComparer<string>)StringComparer.Ordinal);
        }

        /// <summary>
        /// Throws an InvalidOperationException if the collection is sealed.
        /// </summary>
        /// <exception cref="System.InvalidOperationException"></exception>
        protected void EnsureUnlocked()
        {
            if (!_isDeserializing && _locked)
                throw new InvalidOperationException("Collection is sealed");
        }

        /// <summary>
        /// Throws an ArgumentException if the specified key is a duplicate.
        /// </summary>
        /// <exception cref="System.ArgumentException"></exception>
        private void EnsureUnique(string key)
        {
            if (_index.ContainsKey(key))
                throw new ArgumentException("Duplicate key: " + key);
        }

        /// <summary>
        /// Renumbers each name from offset to the end so that positions match the list after an
        /// insert or removal shifts it.
        /// </summary>
        private void RebuildIndex(int offset)
        {
            for (int i = offset; i < _data.Count; i++)
            {
                _index[_data[i].Name] = i;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this collection is sealed.
        /// </summary>
        /// <value><c>true</c> if this instance is sealed; otherwise, <c>false</c>.</value>
        public bool IsSealed
        {
            get { return _locked; }
        }

        /// <summary>
        /// Seals this instance and all child items.
        /// </summary>
        public void Seal()
        {
            // Items are sealed before the locked flag is set; the flag is set only if every item's
            // Seal succeeds.
            foreach (var item in _data)
            {
                if (item is ISealable)
                {
                    ((ISealable)item).Seal();
                }
            }
            SealInternal();
            _locked = true;
        }

        /// <summary>
        /// Seals instance.
        /// </summary>
        protected virtual void SealInternal() { }

        /// <summary>
        /// Gets the index of the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public int IndexOf(T item)
        {
            // Matches by name, not by reference: a different item with the same name gets that
            // name's position, and an unknown name gives -1.
            int offset;
            return _index.TryGetValue(item.Name, out offset) ? offset : -1;
        }

        /// <summary>
        /// Inserts the specified item at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">The item.</param>
        /// <exception cref="System.InvalidOperationException"></exception>
        public void Insert(int index, T item)
        {
            EnsureUnlocked();
            EnsureUnique(item.Name);
            // The list insert comes before the index entry, so an out-of-range index throws from
            // List and leaves the index untouched. The placeholder -1 is overwritten by
            // RebuildIndex at once.
            _data.Insert(index, item);
            _index.Add(item.Name, -1);
            // For example, inserting at 1 into [a, b] gives [a, x, b]; x is given 1 and b moves
            // from 1 to 2.
            RebuildIndex(index);
        }

        /// <summary>
        /// Removes the item at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <exception cref="System.InvalidOperationException"></exception>
        public void RemoveAt(int index)
        {
            EnsureUnlocked();
            // The name is read before the item is removed. An invalid index throws there, with
            // nothing yet changed.
            _index.Remove(_data[index].Name);
            _data.RemoveAt(index);
            RebuildIndex(index);
        }

        /// <summary>
        /// Gets the item at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        /// <exception cref="System.IndexOutOfRangeException"></exception>
        public T this[int index]
        {
            get
            {
                if (index >= _data.Count || index < 0)
                {
                    throw new IndexOutOfRangeException(index.ToString());
                }
                return _data[index];
            }
            set
            {
                EnsureUnlocked();
                // The new name is checked for uniqueness only when it differs from the name
                // currently stored at this index.
                if (!_index.Comparer.Equals(_data[index].Name, value.Name))
                    EnsureUnique(value.Name);
                _index.Remove(_data[index].Name);
                _data[index] = value;
                _index.Add(value.Name, index);
            }
        }

        /// <summary>
        /// Gets the item with the specified name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException"></exception>
        /// <exception cref="System.InvalidOperationException"></exception>
        public T this[string name]
        {
            get
            {
                if (!_index.ContainsKey(name))
                {
                    throw new KeyNotFoundException(name);
                }
                return _data[_index[name]];
            }
            set
            {
                EnsureUnlocked();
                // The name must match the slot's name exactly, even when case is ignored, because
                // the index is not rekeyed. A missing name throws KeyNotFoundException.
                if (value.Name != name)
                {
                    throw new InvalidOperationException();
                }
                _data[_index[name]] = value;
            }
        }

        /// <summary>
        /// Returns true if this collection contains an item with the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>
        ///   <c>true</c> if the collection contains the specified key; otherwise, <c>false</c>.
        /// </returns>
        public bool ContainsKey(string key)
        {
            return _index.ContainsKey(key);
        }

        /// <summary>
        /// Gets the value for the specified key.
        /// Returns the default value for the value when the key is not present in the collection.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public T ValueOrDefault(string key)
        {
            if (_index.ContainsKey(key))
            {
                return _data[_index[key]];
            }
            return default(T);
        }

        /// <summary>
        /// Gets the value for the specified key.
        /// Returns the value of the defaultValue parameter when the key is not present in the collection.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        public T ValueOrDefault(string key, T defaultValue)
        {
            if (_index.ContainsKey(key))
            {
                return _data[_index[key]];
            }
            return defaultValue;
        }

        /// <summary>
        /// Tries to get the value.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public bool TryGetValue(string key, out T value)
        {
            if (_index.ContainsKey(key))
            {
                value = _data[_index[key]];
                return true;
            }
            value = default(T);
            return false;
        }

        /// <summary>
        /// Adds the specified item at the end of the collection.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <exception cref="System.InvalidOperationException"></exception>
        public void Add(T item)
        {
            // Appending is an insert at the end, so only the new position is renumbered.
            Insert(_data.Count, item);
        }

        /// <summary>
        /// Adds the specified items at the end of the collection.
        /// </summary>
        /// <param name="range">The range.</param>
        public void AddRange(IEnumerable<T> range)
        {
            // Items are added one at a time. A duplicate or a sealed collection throws partway
            // through, keeping the items added before it.
            foreach (T item in range)
            {
                Add(item);
            }
        }

        /// <summary>
        /// Clears this collection.
        /// </summary>
        /// <exception cref="System.InvalidOperationException"></exception>
        public void Clear()
        {
            EnsureUnlocked();
            _data.Clear();
            _index.Clear();
        }

        /// <summary>
        /// Returns whether this collection contains the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public bool Contains(T item)
        {
            return _index.ContainsKey(item.Name);
        }

        /// <summary>
        /// Copies to array.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        public void CopyTo(T[] array, int arrayIndex)
        {
            _data.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Gets the number of items in this collection.
        /// </summary>
        /// <value>The count.</value>
        public int Count
        {
            get { return _data.Count; }
        }

        /// <summary>
        /// Gets a value indicating whether this collection is read only.
        /// </summary>
        /// <value> <c>true</c> if this instance is read only; otherwise, <c>false</c>.</value>
        public bool IsReadOnly
        {
            get { return _locked; }
        }

        /// <summary>
        /// Removes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        /// <exception cref="System.InvalidOperationException"></exception>
        public bool Remove(T item)
        {
            EnsureUnlocked();
            int offset;
            // Removes whichever item holds this name, even when it is not the same object as the
            // argument.
            if (_index.TryGetValue(item.Name, out offset))
            {
                _data.RemoveAt(offset);
                _index.Remove(item.Name);
                RebuildIndex(offset);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns></returns>
        public IEnumerator<T> GetEnumerator()
        {
            if (_sealOnEnumeration && !_locked && !_isDeserializing)
                Seal();
            // Enumerates the list directly, so changing the collection during enumeration makes
            // the List enumerator throw.
            return _data.GetEnumerator();
        }

        private void OnDeserializedInternal()
        {
            if (_data == null)
            {
                _data = new SealableNamedCollectionItems<T>();
            }
            // Positions follow the stored order. A duplicate name in the data makes Dictionary.Add
            // throw, and case-only duplicates also throw when case is ignored.
            InitializeIndexComparer();
            int item = 0;
            foreach (var name in _data)
            {
                _index.Add(name.Name, item++);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
