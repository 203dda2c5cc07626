/*
 * Wraps a list as read-only and adds case-sensitive lookup by each item's Name through a
 * name-to-position dictionary built once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using JetBrains.Annotations;

namespace ZenreNor.PlatformServices.Shared.Common
{
	/// <summary>
	/// Represents a read-only collection of items with string based accessors.
	/// </summary>
	/// <typeparam name="T">The type of elements in the collection. The type must implement <see cref="INamedItem"/>.</typeparam>
	[PublicAPI]
	public class NamedReadOnlyCollection<T> : ReadOnlyCollection<T> where T : INamedItem
	{
		#region Fields

		private Dictionary<string, int> _index = new Dictionary<string, int>(StringComparer.Ordinal);

		#endregion

		#region Construction

		public NamedReadOnlyCollection(IList<T> list) : base(list)
		{
			// Names must be unique under ordinal comparison, or Dictionary.Add throws; because the
			// index is not rebuilt, name lookups reflect the list as it was here.
			for (int i = 0; i < list.Count; i++)
			{
				_index.Add(list[i].Name, i);
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// A missing name throws KeyNotFoundException; ValueOrDefault and TryGetValue return a
		/// fallback instead.
		/// </summary>
		public T this[string name] => this[_index[name]];

		#endregion

		#region Methods

		public bool ContainsKey(string key)
		{
			return _index.ContainsKey(key);
		}

		public T ValueOrDefault(string key)
		{
			if (_index.ContainsKey(key))
			{
				return this[_index[key]];
			}
			return default(T);
		}

		public T ValueOrDefault(string key, T defaultValue)
		{
			if (_index.ContainsKey(key))
			{
				return this[_index[key]];
			}
			return defaultValue;
		}

		public bool TryGetValue(string key, out T value)
		{
			if (_index.ContainsKey(key))
			{
				value = this[_index[key]];
				return true;
			}
			value = default(T);
			return false;
		}

		#endregion
	}
}
