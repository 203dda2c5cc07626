/*
 * Provides a list that can be locked: once Seal has run, the mutators call EnsureUnlocked and
 * throw InvalidOperationException, while reads keep working. Sealing also seals any items that
 * implement ISealable. The sealed flag and the items are serialized, and a flag set between the
 * deserialization callbacks lets writes through while the object is being rebuilt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace ZenreNor.PlatformServices.Shared.Common
{
	/// <summary>
	/// Sealable list.
	/// </summary>
	/// <typeparam name="T">Type of item to store in this collection.</typeparam>
	[PublicAPI]
	[Serializable]
	[CollectionDataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
	public sealed class SealableCollectionItems<T> : List<T>
	{
		public SealableCollectionItems(IEnumerable<T> collection) : base(collection)
		{
			
		}
		public SealableCollectionItems() { }
	}

	[PublicAPI]
	[Serializable]
	[DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
	public class SealableCollection<T> : IList<T>, IReadOnlyList<T>, ISealable
	{
		/// <summary>
		/// True only between OnDeserializing and OnDeserialized; it is not serialized, so it is
		/// false otherwise.
		/// </summary>
		[NonSerialized]
		private bool _isDeserializing;

		[DataMember(Name = "Locked")] private bool _isSealed;

		[DataMember(Name = "Items")]
		private SealableCollectionItems<T> _data;

		#region Construction

		public SealableCollection(IEnumerable<T> collection)
		{
			_data = new SealableCollectionItems<T>(collection);
		}

		public SealableCollection()
		{
			_data = new SealableCollectionItems<T>();
		}

		#endregion

		protected void EnsureUnlocked()
		{
			// Example: a sealed collection throws here unless it is in the middle of being
			// deserialized.
			if(!_isDeserializing && _isSealed)
			{
				throw new InvalidOperationException("Collection is sealed");
			}
		}

		[OnDeserializing]
		private void OnDeserializing(StreamingContext context)
		{
			_isDeserializing = true;
		}

		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			_isDeserializing = false;
		}

		#region ISealable implementation

		/// <summary>
		/// Gets a value indicating whether this instance is sealed.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is sealed; otherwise, <c>false</c>.
		/// </value>
		public bool IsSealed => _isSealed;

		/// <summary>
		/// Seals this instance.
		/// </summary>
		public void Seal()
		{
			// Items are sealed before the collection itself, and only items implementing ISealable
			// are touched.
			foreach (T item in _data)
			{
				if (item is ISealable)
				{
					((ISealable)item).Seal();
				}
			}
			// The hook runs before the flag is set, so an override can still change the list;
			// calling Seal again repeats the whole pass.
			SealInternal();
			_isSealed = true;
		}

		protected virtual void SealInternal()
		{
		}

		#endregion

		#region IList<T>

		public int IndexOf(T item)
		{
			return _data.IndexOf(item);
		}

		public void Insert(int index, T item)
		{
			EnsureUnlocked();
			_data.Insert(index, item);
		}

		public void RemoveAt(int index)
		{
			EnsureUnlocked();
			_data.RemoveAt(index);
		}

		public T this[int index]
		{
			get => _data[index];
			set
			{
				EnsureUnlocked();
				_data[index] = value;
			}
		}

		public T Find([NotNull] Predicate<T> predicate)
		{
			return _data.Find(predicate);
		}

		public void Add(T item)
		{
			Insert(_data.Count, item);
		}

		/// <summary>
		/// Each item goes through Insert, so a sealed collection throws on the first item, while an
		/// empty range does nothing even when sealed.
		/// </summary>
		public void AddRange(IEnumerable<T> range)
		{
			foreach (var item in range)
			{
				Insert(_data.Count, item);
			}
		}

		public void Clear()
		{
			EnsureUnlocked();
			_data.Clear();
		}

		public bool Contains(T item)
		{
			return _data.Contains(item);
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			_data.CopyTo(array, arrayIndex);
		}

		public int Count => _data.Count;

		/// <summary>
		/// Tracks the sealing state, so callers see a sealed list as read-only.
		/// </summary>
		public bool IsReadOnly => IsSealed;

		public bool Remove(T item)
		{
			EnsureUnlocked();
			return _data.Remove(item);
		}

		/// <inheritdoc />
		public IEnumerator<T> GetEnumerator()
		{
			return _data.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion
	}
}
