using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Common
{
    /// <summary>
    /// Represents a collection of keyed items that can be locked.
    /// </summary>
    /// <typeparam name="TKey">The type of the key.</typeparam>
    /// <typeparam name="TValue">The type of the value.</typeparam>
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public class SealableDictionary<TKey, TValue>
        : IDictionary<TKey, TValue>, IReadOnlyDictionary<TKey, TValue>, ISealable
    {
        /// <summary>
        /// Set only between the OnDeserializing and OnDeserialized callbacks, so that
        /// EnsureUnlocked lets a sealed instance be filled while its stored state is being
        /// restored.
        /// </summary>
        [NonSerialized]
        private bool _isDeserializing;

        /// <summary>
        /// The list of pairs is the only serialized content; the key-to-position index, KeyList and
        /// ValueList are rebuilt from it after deserialization.
        /// </summary>
        [DataMember(Name = "Items")]
        private SealableDictionaryItems<TKey, TValue> _data;
        [DataMember(Name = "Locked")]
        private bool _locked;
        /// <summary>
        /// Maps each key to its position in _data, and must match it exactly: every removal shifts
        /// later positions down, so the following entries have to be renumbered.
        /// </summary>
        [NonSerialized]
        private Dictionary<TKey, int> _index;
        [NonSerialized]
        private KeyList _keys;
        [NonSerialized]
        private ValueList _values;

        /// <summary>
        /// Initializes a new instance of the <see cref="SealableDictionary{TKey, TValue}"/> class
        /// via a filling <see cref="IDictionary{TKey, TValue}"/>.
        /// </summary>
        /// <param name="dictionary">The dictionary.</param>
        public SealableDictionary(IDictionary<TKey, TValue> dictionary)
        {
            // The index has to exist before Add is called below, since Add checks it for
            // duplicates and then records the new position in it.
            CreateIndex();
            _keys = new KeyList(this);
            _values = new ValueList(this);
            _data = new SealableDictionaryItems<TKey, TValue>();
            // Duplicate keys in the source throw InvalidOperationException from Add; a custom
            // comparer on the source dictionary is not carried over, so string keys are compared
            // ordinally here.
            foreach (var item in dictionary)
            {
                Add(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SealableDictionary{TKey, TValue}"/> class.
        /// </summary>
        public SealableDictionary()
        {
            CreateIndex();
            _keys = new KeyList(this);
            _values = new ValueList(this);
            _data = new SealableDictionaryItems<TKey, TValue>();
        }

        private void CreateIndex()
        {
            // String keys always use ordinal, case-sensitive comparison, so "Key" and "key" are
            // separate entries whatever the current culture is.
            if (typeof(TKey) == typeof(string))
            {
                _index = new Dictionary<TKey, int>((IEqualityComparer<TKey>)StringComparer.Ordinal);
            }
            else
            {
                _index = new Dictionary<TKey, int>();
            }
        }

        /// <summary>
        /// Seals this object and all child items.
        /// </summary>
        public void Seal()
        {
            // Children are sealed before this instance is marked locked; if a child's Seal throws,
            // this dictionary stays unlocked.
            _data.SealItems();
            // A derived class can seal its own state here while the dictionary still reports
            // itself as unsealed.
            SealInternal();
            _locked = true;
        }

        /// <summary>
        /// Seals this object.
        /// </summary>
        protected virtual void SealInternal() { }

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
            // Non-serialized members are not restored by deserialization and no constructor runs,
            // so the index and both lists are recreated here before the index is filled.
            OnDeserializedInternal();
            // The callback runs straight away, so the index is filled from the pairs already
            // deserialized into _data, in the order they were stored.
            _data.SetInternalDeserializationCallback(OnDeserializedRebuild);
            _isDeserializing = false;
        }

        private void OnDeserializedInternal()
        {
            CreateIndex();
            _keys = new KeyList(this);
            _values = new ValueList(this);
        }

        /// <summary>
        /// Positions follow the stored order: the first pair gets 0, the next 1, and so on. A
        /// duplicate key in the data makes Dictionary.Add throw.
        /// </summary>
        private void OnDeserializedRebuild()
        {
            for (int i = 0; i < _data.Count; i++)
            {
                var item = _data.GetKeyAt(i);
                _index.Add(item, i);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this dictionary is sealed.
        /// </summary>
        /// <value><c>true</c> if this instance is sealed; otherwise, <c>false</c>.</value>
        public bool IsSealed
        {
            get { return _locked; }
        }

        /// <summary>
        /// Throws an InvalidOperationException if the dictionary is sealed.
        /// </summary>
        /// <exception cref="System.InvalidOperationException"></exception>
        protected void EnsureUnlocked()
        {
            // Mutations are allowed while deserializing, even if the locked flag has already been
            // read back as true.
            if (!_isDeserializing && _locked)
                throw new InvalidOperationException("Dictionary is sealed");
        }

        /// <summary>
        /// Adds the item with the specified key and value to the dictionary.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <exception cref="System.InvalidOperationException"></exception>
        public void Add(TKey key, TValue value)
        {
            EnsureUnlocked();
            // Adding a duplicate key throws InvalidOperationException, unlike Dictionary, which
            // throws ArgumentException.
            if (_index.ContainsKey(key))
                throw new InvalidOperationException("Duplicate key: " + key);

            // Add always appends, so the returned position equals the count before the call.
            var offset = _data.Add(key, value);
            _index.Add(key, offset);
        }

        /// <summary>
        /// Determines whether the dictionary contains the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>
        ///   <c>true</c> if the dictionary contains the specified key; otherwise, <c>false</c>.
        /// </returns>
        public bool ContainsKey(TKey key)
        {
            return _index.ContainsKey(key);
        }

        /// <summary>
        /// Gets the keys of the dictionary.
        /// </summary>
        /// <value>The keys.</value>
        public KeyList Keys
        {
            get { return _keys; }
        }

        /// <summary>
        /// Gets the values of the dictionary.
        /// </summary>
        /// <value>The values.</value>
        public ValueList Values
        {
            get { return _values; }
        }

        /// <summary>
        /// Removes the item with the specified key from the dictionary.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public bool Remove(TKey key)
        {
            EnsureUnlocked();
            int offset;
            if (!_index.TryGetValue(key, out offset))
                return false;

            // Removing from the middle shifts every later pair down by one, so the loop renumbers
            // the index from the removed position onward. For example, removing position 1 of 4
            // moves the keys at 2 and 3 to 1 and 2.
            _index.Remove(key);
            _data.RemoveAt(offset);
            for (; offset < _data.Count; offset++)
            {
                _index[_data.GetKeyAt(offset)] = offset;
            }
            return true;
        }

        /// <summary>
        /// Tries to get the value belonging to the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public bool TryGetValue(TKey key, out TValue value)
        {
            int index;
            if (!_index.TryGetValue(key, out index))
            {
                value = default(TValue);
                return false;
            }
            value = _data.GetValueAt(index);
            return true;
        }

        /// <summary>
        /// Returns the value belonging to the specified key, or the default value if the key is not in the dictionary.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public TValue ValueOrDefault(TKey key)
        {
            int index;
            return !_index.TryGetValue(key, out index)
                ? default(TValue)
                : _data.GetValueAt(index);
        }

        /// <summary>
        /// Returns the value belonging to the specified key, or the default value parameter if the key is not in the dictionary.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        public TValue ValueOrDefault(TKey key, TValue defaultValue)
        {
            int index;
            return !_index.TryGetValue(key, out index)
                ? defaultValue
                : _data.GetValueAt(index);
        }

        /// <summary>
        /// Gets or sets the value belonging to the specified key.
        /// </summary>
        /// <value>The value.</value>
        public TValue this[TKey key]
        {
            get
            {
                // A missing key throws KeyNotFoundException from the index. Setting also needs an
                // existing key; it never adds one.
                var offset = _index[key];
                return _data.GetValueAt(offset);
            }
            set
            {
                EnsureUnlocked();
                var offset = _index[key];
                _data.SetValueAt(offset, value);
            }
        }

        /// <summary>
        /// Gets or sets the value at the specified index.
        /// </summary>
        /// <value>The value.</value>
        public TValue this[int index]
        {
            // Positional access goes straight to the list, so an index outside 0..Count-1 throws
            // ArgumentOutOfRangeException from List.
            get { return _data.GetValueAt(index); }
            set
            {
                EnsureUnlocked();
                _data.SetValueAt(index, value);
            }
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        /// <exception cref="System.InvalidOperationException"></exception>
        public void Clear()
        {
            EnsureUnlocked();
            // The index and the pairs are cleared together, so that Count (read from the index)
            // and the list stay in step.
            _index.Clear();
            _data.Clear();
        }

        /// <summary>
        /// Gets the number of elements in the dictionary.
        /// </summary>
        /// <value>The count.</value>
        public int Count
        {
            // Count is read from the index, which stays equal to the number of pairs as long as
            // every mutation goes through the members above.
            get { return _index.Count; }
        }

        /// <summary>
        /// Gets a value indicating whether this collection is read only.
        /// </summary>
        /// <value><c>true</c> if this collection is read only; otherwise, <c>false</c>.</value>
        public bool IsReadOnly
        {
            // Reflects the seal, not a fixed property of the type: the same instance reports false
            // until Seal is called.
            get { return _locked; }
        }

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns></returns>
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            // Enumerates in insertion order, with later shifts applied after removals; it is not
            // hash order.
            foreach (var item in _data)
            {
                yield return item;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        void ICollection<KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item)
        {
            EnsureUnlocked();
            Add(item.Key, item.Value);
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Contains(KeyValuePair<TKey, TValue> item)
        {
            throw new NotSupportedException();
        }

        void ICollection<KeyValuePair<TKey, TValue>>.CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            _data.CopyTo(array, arrayIndex);
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// These explicit interface members return new lists copied from the pairs, so changing
        /// them does not affect the dictionary.
        /// </summary>
        ICollection<TKey> IDictionary<TKey, TValue>.Keys => _data.Keys;
        ICollection<TValue> IDictionary<TKey, TValue>.Values => _data.Values;

        IEnumerable<TKey> IReadOnlyDictionary<TKey, TValue>.Keys => _data.Keys;
        IEnumerable<TValue> IReadOnlyDictionary<TKey, TValue>.Values => _data.Values;

        /// <summary>
        /// Allows efficient indexing of the keys contained in the dictionary.
        /// </summary>
        public sealed class KeyList : IList<TKey>
        {
            /// <summary>
            /// A live view over the owner: it reflects later additions and removals without being
            /// recreated.
            /// </summary>
            private SealableDictionary<TKey, TValue> _owner;

            /// <summary>
            /// Initializes a new instance of the <see cref="KeyList"/> class.
            /// </summary>
            /// <param name="owner">The owner.</param>
            public KeyList(SealableDictionary<TKey, TValue> owner)
            {
                _owner = owner;
            }

            /// <summary>
            /// Gets the index of the specified item.
            /// </summary>
            /// <param name="item">The item.</param>
            /// <returns></returns>
            public int IndexOf(TKey item)
            {
                // Unlike List.IndexOf, a missing key throws KeyNotFoundException instead of
                // returning -1.
                return _owner._index[item];
            }

            /// <summary>
            /// Gets the item with the specified index.
            /// </summary>
            /// <param name="index">The index.</param>
            /// <returns></returns>
            public TKey this[int index]
            {
                get { return _owner._data.GetKeyAt(index); }
                set { throw new NotSupportedException(); }
            }

            /// <summary>
            /// Clears this list.
            /// </summary>
            /// <exception cref="System.NotSupportedException"></exception>
            public void Clear()
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Returns true if the list contains the specified item.
            /// </summary>
            /// <param name="item">The item.</param>
            /// <returns></returns>
            public bool Contains(TKey item)
            {
                return _owner._index.ContainsKey(item);
            }

            /// <summary>
            /// Copies the items to the specified array.
            /// </summary>
            /// <param name="array">The array.</param>
            /// <param name="arrayIndex">Index of the array.</param>
            public void CopyTo(TKey[] array, int arrayIndex)
            {
                if (array == null)
                {
                    throw new ArgumentNullException("array == null");
                }
                // arrayIndex may equal array.Length, which is only valid when the dictionary is
                // empty.
                if (arrayIndex < 0 || arrayIndex > array.Length)
                {
                    throw new ArgumentOutOfRangeException(arrayIndex.ToString(), "(arrayIndex < 0) || (arrayIndex > array.Length)");
                }
                if ((array.Length - arrayIndex) < Count)
                {
                    throw new ArgumentException("array.Length - arrayIndex) < Count");
                }
                for (int i = 0; i < _owner._index.Count; i++)
                {
                    array[arrayIndex + i] = _owner._data.GetKeyAt(i);
                }
            }

            /// <summary>
            /// Gets the number of elements in the list.
            /// </summary>
            /// <value>The count.</value>
            public int Count
            {
                get { return _owner._index.Count; }
            }

            /// <summary>
            /// Gets a value indicating whether this list is read only.
            /// </summary>
            /// <value><c>true</c> if this list is read only; otherwise, <c>false</c>.</value>
            public bool IsReadOnly
            {
                get { return true; }
            }

            /// <summary>
            /// Removes the specified item.
            /// </summary>
            /// <param name="item">The item.</param>
            /// <returns></returns>
            /// <exception cref="System.NotSupportedException"></exception>
            public bool Remove(TKey item)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Removes the item with the specified index.
            /// </summary>
            /// <param name="index">The index.</param>
            /// <exception cref="System.NotSupportedException"></exception>
            public void RemoveAt(int index)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Gets the enumerator.
            /// </summary>
            /// <returns></returns>
            public IEnumerator<TKey> GetEnumerator()
            {
                for (int i = 0; i < _owner._data.Count; i++)
                {
                    yield return _owner._data.GetKeyAt(i);
                }
            }

            void IList<TKey>.Insert(int index, TKey item)
            {
                throw new NotSupportedException();
            }

            void ICollection<TKey>.Add(TKey item)
            {
                throw new NotSupportedException();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }

        /// <summary>
        /// Allows efficient indexing of the values contained in the dictionary.
        /// </summary>
        public sealed class ValueList : IList<TValue>
        {
            private SealableDictionary<TKey, TValue> _owner;

            /// <summary>
            /// Initializes a new instance of the <see cref="ValueList"/> class.
            /// </summary>
            /// <param name="owner">The owner.</param>
            public ValueList(SealableDictionary<TKey, TValue> owner)
            {
                _owner = owner;
            }

            /// <summary>
            /// Gets the index of the specified item.
            /// </summary>
            /// <param name="item">The item.</param>
            /// <returns></returns>
            public int IndexOf(TValue item)
            {
                // Linear scan that returns the first matching position, or -1. Values can repeat,
                // unlike keys.
                for (int i = 0; i < _owner._data.Count; i++)
                {
                    if (EqualityComparer<TValue>.Default.Equals(_owner._data.GetValueAt(i), item))
                        return i;
                }
                return -1;
            }

            /// <summary>
            /// Gets the item with the specified index.
            /// </summary>
            /// <param name="index">The index.</param>
            /// <returns></returns>
            public TValue this[int index]
            {
                get { return _owner._data.GetValueAt(index); }
                set { throw new NotSupportedException(); }
            }

            /// <summary>
            /// Clears this list.
            /// </summary>
            /// <exception cref="System.NotSupportedException"></exception>
            public void Clear()
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Returns true if the list contains the specified item.
            /// </summary>
            /// <param name="item">The item.</param>
            /// <returns></returns>
            public bool Contains(TValue item)
            {
                return IndexOf(item) >= 0;
            }

            /// <summary>
            /// Copies the items to the specified array.
            /// </summary>
            /// <param name="array">The array.</param>
            /// <param name="arrayIndex">Index of the array.</param>
            public void CopyTo(TValue[] array, int arrayIndex)
            {
                if (array == null)
                {
                    throw new ArgumentNullException("array is empty");
                }
                if (arrayIndex < 0 || arrayIndex > array.Length)
                {
                    throw new ArgumentOutOfRangeException(arrayIndex.ToString());
                }
                if ((array.Length - arrayIndex) < Count)
                {
                    throw new ArgumentException();
                }
                for (int i = 0; i < _owner._data.Count; i++)
                {
                    array[arrayIndex + i] = _owner._data.GetValueAt(i);
                }
            }

            /// <summary>
            /// Gets the number of elements in the list.
            /// </summary>
            /// <value>The count.</value>
            public int Count
            {
                get { return _owner._index.Count; }
            }

            /// <summary>
            /// Gets a value indicating whether this list is read only.
            /// </summary>
            /// <value><c>true</c> if this list is read only; otherwise, <c>false</c>.</value>
            public bool IsReadOnly
            {
                get { return true; }
            }

            /// <summary>
            /// Removes the specified item.
            /// </summary>
            /// <param name="item">The item.</param>
            /// <returns></returns>
            /// <exception cref="System.NotSupportedException"></exception>
            public bool Remove(TValue item)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Removes the item with the specified index.
            /// </summary>
            /// <param name="index">The index.</param>
            /// <exception cref="System.NotSupportedException"></exception>
            public void RemoveAt(int index)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Gets the enumerator.
            /// </summary>
            /// <returns></returns>
            public IEnumerator<TValue> GetEnumerator()
            {
                for (int i = 0; i < _owner._data.Count; i++)
                {
                    yield return _owner._data.GetValueAt(i);
                }
            }

            void IList<TValue>.Insert(int index, TValue item)
            {
                throw new NotSupportedException();
            }

            void ICollection<TValue>.Add(TValue item)
            {
                throw new NotSupportedException();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }

    /// <summary>
    /// Serialized as a collection of "KeyValue" entries. During deserialization the serializer
    /// fills it through the IDictionary setter or Add, which append in the order they are read.
    /// </summary>
    [Serializable]
    [CollectionDataContract(ItemName = "KeyValue", Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    internal sealed class SealableDictionaryItems<TKey, TValue>
        : IDictionary<TKey, TValue>
    {
        [Serializable]
        internal sealed class ItemPair
        {
            public TKey Key;
            public TValue Value;

            public ItemPair()
            {
            }

            public ItemPair(TKey key, TValue value)
            {
                Key = key;
                Value = value;
            }
        }

        /// <summary>
        /// Created on first use, because collection deserialization may skip the constructor and
        /// the initializer, which would leave this field null.
        /// </summary>
        private List<ItemPair> _items;

        public SealableDictionaryItems() { }

        internal void SetInternalDeserializationCallback(Action callback)
        {
            // Runs the callback synchronously, with no deferral.
            callback();
        }

        private List<ItemPair> Items
        {
            get
            {
                if (_items == null)
                {
                    _items = new List<ItemPair>();
                }
                return _items;
            }
        }

        internal void SealItems()
        {
            foreach (var item in Items)
            {
                // Keys and values that implement ISealable are sealed in place, so items shared
                // with other holders become sealed for them too.
                if (item.Key is ISealable)
                {
                    ((ISealable)item.Key).Seal();
                }
                if (item.Value is ISealable)
                {
                    ((ISealable)item.Value).Seal();
                }
            }
        }

        /// <summary>
        /// The indexer's setter appends instead of replacing an entry, so that serializer
        /// population keeps each pair in the stored order. Reading by key throws, because lookups
        /// go through the owner's index.
        /// </summary>
        TValue IDictionary<TKey, TValue>.this[TKey key]
        {
          get
          {
            throw new InvalidOperationException();
          }
          set
          {
            if (key == null)
            {
              throw new ArgumentNullException("key");
            }
                Items.Add(new ItemPair(key, value));
            }
        }

        internal TValue GetValueAt(int index)
        {
            return Items[index].Value;
        }

        internal TKey GetKeyAt(int index)
        {
            return Items[index].Key;
        }

        internal void SetValueAt(int index, TValue value)
        {
            Items[index].Value = value;
        }

        internal int Add(TKey key, TValue value)
        {
            var index = Items.Count;
            Items.Add(new ItemPair(key, value));
            return index;
        }

        public int Count
        {
          get { return Items.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public ICollection<TKey> Keys
        {
            // Returns a new list copied on every call.
            get { return Items.Select(x => x.Key).ToList(); }
        }

        public ICollection<TValue> Values
        {
          get { return Items.Select(x => x.Value).ToList(); }
        }

        void ICollection<KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item)
        {
            if (item.Key == null)
            {
              throw new ArgumentNullException("Key");
            }
            Items.Add(new ItemPair(item.Key, item.Value));
        }

        void IDictionary<TKey, TValue>.Add(TKey key, TValue value)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            Items.Add(new ItemPair(key, value));
        }

        public void Clear()
        {
            Items.Clear();
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Contains(KeyValuePair<TKey, TValue> item)
        {
            throw new InvalidOperationException();
        }

        bool IDictionary<TKey, TValue>.ContainsKey(TKey key)
        {
            throw new InvalidOperationException();
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            // A null array throws NullReferenceException here, not ArgumentNullException.
            if (array.Length < (arrayIndex + Items.Count))
            {
                throw new ArgumentException("Array is too short for all items. arrayLength: " + array.Length + ", arrayIndex: " + arrayIndex + ", items: " + Items.Count);
            }
            for (int i = 0, c = Items.Count; i < c; i++)
            {
                var pair = this.Items[i];
                array[arrayIndex + i] = new KeyValuePair<TKey, TValue>(pair.Key, pair.Value);
            }
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            for (int i = 0, l = Items.Count; i < l; i++)
            {
                var item = this.Items[i];
                yield return new KeyValuePair<TKey, TValue>(item.Key, item.Value);
            }
        }

        internal void RemoveAt(int index)
        {
            Items.RemoveAt(index);
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item)
        {
            throw new InvalidOperationException();
        }

        bool IDictionary<TKey, TValue>.Remove(TKey key)
        {
            throw new InvalidOperationException();
        }

        bool IDictionary<TKey, TValue>.TryGetValue(TKey key, out TValue value)
        {
            throw new InvalidOperationException();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
