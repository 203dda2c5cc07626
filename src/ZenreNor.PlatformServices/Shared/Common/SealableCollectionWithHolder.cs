/*
 * Provides a lockable list that stores each item wrapped in a holder of type H and exposes two
 * views. The public IList<T> members read and write the holders' Item values, while the explicit
 * accessor interface works on the holders themselves. Subclasses decide how a holder is built from
 * an item through CreateHolderForItem. After Seal, the mutators in both views throw unless
 * deserialization is in progress, and Seal passes down to sealable items and holders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace ZenreNor.PlatformServices.Shared.Common
{
	[PublicAPI]
	[Serializable]
	[CollectionDataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
	public sealed class SealableCollectionWithHolderItems<H>: List<H>
	{
		public SealableCollectionWithHolderItems(IEnumerable<H> collection) : base(collection)
		{
			
		}
		public SealableCollectionWithHolderItems() { }
	}

	[PublicAPI]
	[Serializable]
	[DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
	public abstract class SealableCollectionWithHolder<T,H> : IList<T>, IReadOnlyList<T>, ISealable, ISealableCollectionWithHolderAccessor<H, T> where H: ISealableCollectionHolder<T>
	{
		[NonSerialized]
		private bool _isDeserializing;

		[DataMember(Name = "Locked")] private bool _isSealed;

		[DataMember(Name = "Items")]
		private SealableCollectionWithHolderItems<H> _data;

		#region Construction

		public SealableCollectionWithHolder(IEnumerable<H> collection)
		{
			_data = new SealableCollectionWithHolderItems<H>(collection);
		}

		/// <summary>
		/// Add calls the abstract CreateHolderForItem from this constructor, so the override runs
		/// before the derived constructor body and must not depend on state set there.
		/// </summary>
		public SealableCollectionWithHolder(IEnumerable<T> collection)
		{
			_data = new SealableCollectionWithHolderItems<H>();
			foreach (var item in collection)
			{
				Add(item);
			}
		}

		public SealableCollectionWithHolder()
		{
			_data = new SealableCollectionWithHolderItems<H>();
		}

		#endregion

		protected void EnsureUnlocked()
		{
			if(!_isDeserializing && _isSealed)
			{
				throw new InvalidOperationException("Collection is sealed");
			}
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
			foreach (var holder in _data)
			{
				// For each entry the item is sealed before its holder, and either is touched only
				// if it implements ISealable.
				if (holder.Item is ISealable)
				{
					((ISealable)holder.Item).Seal();
				}

				if (holder is ISealable)
				{
					((ISealable)holder).Seal();
				}
			}
			// Called before the flag is set, so an override may still change the list.
			SealInternal();
			_isSealed = true;
		}

		protected virtual void SealInternal()
		{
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

		#endregion

		#region IList<T>

		public int IndexOf(T item)
		{
			// Compares items with EqualityComparer<T>.Default and returns the first match, or -1
			// if there is none.
			for (var i = 0; i < _data.Count; i++)
			{
				if (EqualityComparer<T>.Default.Equals(_data[i].Item, item))
					return i;
			}
			return -1;
		}

		public void Insert(int index, T item)
		{
			EnsureUnlocked();
			var holder = this.CreateHolderForItem(item);
			_data.Insert(index, holder);
		}

		protected abstract H CreateHolderForItem(T item);

		public void RemoveAt(int index)
		{
			EnsureUnlocked();
			_data.RemoveAt(index);
		}

		public T this[int index]
		{
			get => _data[index].Item;
			set
			{
				EnsureUnlocked();
				// The old holder is replaced rather than updated: a new holder is built from
				// value.
				_data[index] = this.CreateHolderForItem(value);
			}
		}

		public T Find([NotNull] Predicate<T> predicate)
		{
			if (predicate == null)
			{
				throw new ArgumentNullException(nameof(predicate));
			}

			// Returns the first matching item, or default(T) when none matches, including on an
			// empty collection.
			for (var index = 0; index < _data.Count; index++)
			{
				if (predicate(_data[index].Item))
				{
					return _data[index].Item;
				}
			}

			return default(T);
		}

		public void Add(T item)
		{
			Insert(_data.Count, item);
		}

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
			// A null item is matched by a direct null check on each Item; other items use the
			// default equality comparer.
			if (item == null)
			{
				for (var i = 0; i < _data.Count; i++)
					if (_data[i].Item == null)
						return true;
				return false;
			}
			else
			{
				var c = EqualityComparer<T>.Default;
				for (var i = 0; i < _data.Count; i++)
					if (c.Equals(_data[i].Item, item))
						return true;
				return false;
			}
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			// Copies the unwrapped items, starting at arrayIndex.
			for (var i = 0; i < _data.Count; i++)
			{
				array[arrayIndex + i] = _data[i].Item;
			}
		}

		public int Count => _data.Count;

		public bool IsReadOnly => IsSealed;

		public bool Remove(T item)
		{
			// The lock is checked before searching, so a sealed collection throws even when the
			// item is absent.
			EnsureUnlocked();
			var index = this.IndexOf(item);
			if (index >= 0)
			{
				this.RemoveAt(index);
				return true;
			}
			return false;
		}

		/// <inheritdoc />
		public IEnumerator<T> GetEnumerator()
		{
			// Unwraps each holder lazily; changing the collection while iterating makes the List
			// enumerator throw.
			foreach (H item in _data)
			{
				yield return item.Item;
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion
		#region ISealableCollectionWithHolderAccessor<H,T> implementation

		/// <summary>
		/// This holder-level setter stores value as given, without calling CreateHolderForItem.
		/// </summary>
		H ISealableCollectionWithHolderAccessor<H, T>.this[int index]
		{
			get => _data[index];
			set
			{
				EnsureUnlocked();
				_data[index] = value;
			}
		}

		H ISealableCollectionWithHolderAccessor<H, T>.Find(Predicate<H> predicate)
		{
			return _data.Find(predicate);
		}

		/// <summary>
		/// Compares holders with List&lt;H&gt;'s default equality, not their items.
		/// </summary>
		int ISealableCollectionWithHolderAccessor<H, T>.IndexOf(H item)
		{
			return _data.IndexOf(item);
		}

		void ISealableCollectionWithHolderAccessor<H, T>.Insert(int index, H item)
		{
			EnsureUnlocked();
			_data.Insert(index, item);
		}

		void ISealableCollectionWithHolderAccessor<H, T>.RemoveAt(int index)
		{
			EnsureUnlocked();
			_data.RemoveAt(index);
		}

		/// <summary>
		/// Appends the given holder directly, under the same lock check as the other mutators.
		/// </summary>
		void ISealableCollectionWithHolderAccessor<H, T>.Add(H item)
		{
			EnsureUnlocked();
			_data.Add(item);
		}

		bool ISealableCollectionWithHolderAccessor<H, T>.Contains(H item)
		{
			return _data.Contains(item);
		}

		void ISealableCollectionWithHolderAccessor<H, T>.CopyTo(H[] array, int arrayIndex)
		{
			_data.CopyTo(array, arrayIndex);
		}

		bool ISealableCollectionWithHolderAccessor<H, T>.Remove(H item)
		{
			EnsureUnlocked();
			return _data.Remove(item);
		}

		IEnumerator<H> ISealableCollectionWithHolderAccessor<H, T>.GetEnumerator()
		{
			return _data.GetEnumerator();
		}

		#endregion
	}
}
