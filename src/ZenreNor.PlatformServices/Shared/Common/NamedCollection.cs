/*
 * Keeps items in a list and, beside it, a dictionary from each item's Name to its position. Items
 * can be reached by position or by name, and no two items share a name under the chosen
 * comparison. Every mutator updates both structures together, and positions after an insert or
 * removal are renumbered. Only the items and the case flag are serialized; the dictionary is
 * rebuilt after deserialization.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using JetBrains.Annotations;

namespace ZenreNor.PlatformServices.Shared.Common
{
	[PublicAPI]
	[CollectionDataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
	[Serializable]
	public sealed class NamedCollectionItems<T>: List<T>
	{
	}

	[PublicAPI]
	[DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
	[Serializable]
	public class NamedCollection<T> : IList<T>, IReadOnlyList<T> where T : INamedItem
	{
		#region Fields

		/// <summary>
		/// Maps each Name to its position in _data, so it must be rewritten whenever positions
		/// shift.
		/// </summary>
		[NonSerialized]
		private Dictionary<string, int> _index;

		[DataMember(Name = "IgnoreCase")] private bool _ignoreCase;

		[DataMember(Name = "Items")]
		private NamedCollectionItems<T> _data = new NamedCollectionItems<T>();

		#endregion

		#region Construction

		/// <summary>
		/// Only the values are added, so each item's own Name becomes its key rather than the
		/// dictionary key; comparison stays ordinal and case-sensitive.
		/// </summary>
		public NamedCollection(Dictionary<string, T> dictionary)
		{
			InitializeIndexComparer();
			foreach (KeyValuePair<string, T> kvp in dictionary)
			{
				Add(kvp.Value);
			}
		}

		public NamedCollection(Dictionary<string, T> dictionary, bool ignoreCase)
		{
			_ignoreCase = ignoreCase;
			InitializeIndexComparer();
			foreach (KeyValuePair<string, T> kvp in dictionary)
			{
				Add(kvp.Value);
			}
		}

		public NamedCollection(IList<T> collection, bool ignoreCase)
		{
			_ignoreCase = ignoreCase;
			InitializeIndexComparer();
			foreach (T item in collection)
			{
				Add(item);
			}
		}

		public NamedCollection(IList<T> collection)
		{
			InitializeIndexComparer();
			foreach (T item in collection)
			{
				Add(item);
			}
		}

		public NamedCollection()
		{
			InitializeIndexComparer();
		}

		public NamedCollection(bool ignoreCase)
		{
			_ignoreCase = ignoreCase;
			InitializeIndexComparer();
		}

		protected void InitializeIndexComparer()
		{
			// The comparer depends on _ignoreCase, so that field must be set before this call, as
			// the constructors and OnDeserialized do.
			_index = new Dictionary<string, int>(_ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);
		}

		#endregion

		#region Methods

		private void EnsureUnique(string key)
		{
			if (_index.ContainsKey(key))
			{
				throw new ArgumentException("Duplicate key: " + key);
			}
		}

		/// <summary>
		/// Rewrites positions from offset to the end and leaves entries before offset unchanged.
		/// </summary>
		private void RebuildIndex(int offset)
		{
			for (int i = offset; i < _data.Count; i++)
			{
				_index[_data[i].Name] = i;
			}
		}

		/// <summary>
		/// An item not in the collection gives -1. Lookup is by Name only.
		/// </summary>
		public int IndexOf(T item)
		{
			int offset;
			return _index.TryGetValue(item.Name, out offset) ? offset : -1;
		}

		public void Insert(int index, T item)
		{
			EnsureUnique(item.Name);
			_data.Insert(index, item);
			// Example: with A, B, C at 0, 1, 2, inserting X at 1 gives A, X, B, C, and the rebuild
			// from 1 sets X=1, B=2, C=3.
			_index.Add(item.Name, -1); // index value doesnt matter since it is fixed while rebuilding
			RebuildIndex(index);
		}

		public void RemoveAt(int index)
		{
			// The name must be dropped here because the rebuild only rewrites names still in the
			// list; later items shift down one and get new positions.
			_index.Remove(_data[index].Name);
			_data.RemoveAt(index);
			RebuildIndex(index);
		}

		public T this[int index]
		{
			get => _data[index];
			set
			{
				// The new name is checked for uniqueness only when it differs from the name
				// currently stored at this index.
				if (!_index.Comparer.Equals(_data[index].Name, value.Name))
				{
					EnsureUnique(value.Name);
				}
				_index.Remove(_data[index].Name);
				_data[index] = value;
				_index.Add(value.Name, index);
			}
		}

		public T this[string name]
		{
			get => _data[_index[name]];
			// The value's name must match the key exactly, even in a case-insensitive collection;
			// a missing name throws KeyNotFoundException from the dictionary.
			set
			{
				// don't allow renaming.
				if (!StringComparer.Ordinal.Equals(value.Name, name))
				{
					throw new InvalidOperationException();
				}
				_data[_index[name]] = value;
			}
		}

		public bool ContainsKey(string key)
		{
			return _index.ContainsKey(key);
		}

		/// <summary>
		/// Returns default(T) for a missing name instead of throwing.
		/// </summary>
		public T ValueOrDefault(string key)
		{
			if (_index.ContainsKey(key))
			{
				return _data[_index[key]];
			}
			return default(T);
		}

		public T ValueOrDefault(string key, T defaultValue)
		{
			if (_index.ContainsKey(key))
			{
				return _data[_index[key]];
			}
			return defaultValue;
		}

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

		public void Add(T item)
		{
			Insert(_data.Count, item);
		}

		public void AddRange(IEnumerable<T> range)
		{
			foreach (T item in range)
			{
				Add(item);
			}
		}

		public void Clear()
		{
			_data.Clear();
			_index.Clear();
		}

		public bool Contains(T item)
		{
			return _index.ContainsKey(item.Name);
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			_data.CopyTo(array, arrayIndex);
		}

		public int Count => _data.Count;

		public bool IsReadOnly => false;

		/// <summary>
		/// Removes whichever item is stored under item's Name, even if it is a different object.
		/// </summary>
		public bool Remove(T item)
		{
			if (_index.ContainsKey(item.Name))
			{
				RemoveAt(_index[item.Name]);
				return true;
			}
			return false;
		}

		public IEnumerator<T> GetEnumerator()
		{
			return _data.GetEnumerator();
		}

		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			// Data contract deserialization skips constructors and field initializers, so _data
			// can be null and _index is not yet built.
			if (_data == null)
			{
				// In case of old data not containing any data, simply have no data.
				_data = new NamedCollectionItems<T>();
			}
			InitializeIndexComparer();
			int counter = 0;
			foreach (T item in _data)
			{
				// Dictionary.Add throws ArgumentException if the stored items repeat a name under
				// the restored comparison.
				_index.Add(item.Name, counter++);
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion
	}
}
