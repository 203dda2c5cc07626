/*
 * Keeps a string-keyed dictionary that preserves stored order and can be sealed against change.
 * Entries live by position in _data, while _index maps each key to its position under an ordinal
 * comparer that ignores case when _ignoreCase is set. Every mutator passes EnsureUnlocked first,
 * and Remove renumbers later keys so the index and the positions agree. Only the items and the two
 * flags are serialized. After deserialization the index and the KeyList and ValueList views are
 * rebuilt, and the index entries are filled through a callback that _data runs once its items are
 * in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;
using System.Diagnostics.CodeAnalysis;


namespace ZenreNor.PlatformServices.Shared.Common
{
	/// <summary>
	/// DataContract serialization writes only the three DataMember fields, under the names Items,
	/// Locked and IgnoreCase. Those Name values, not the field names, form the wire format.
	/// </summary>
	[Serializable]
	[DataContract( Namespace = SharedConstants.Addressing.Namespaces.DataContractNS )]
	public class SealableStringDictionary<TValue> : IDictionary<string, TValue>, ISealable, IReadOnlyDictionary<string, TValue>
	{
		// Util
		[NonSerialized]
		bool _isDeserializing = false;

		// Actual storage of data
		[DataMember( Name = "Items" )]
		SealableDictionaryItems<string, TValue> _data;

		// Initial settings
		[DataMember( Name = "Locked" )]
		bool _locked = false;

		/// <summary>
		/// Persisted so that a deserialized copy rebuilds its index with the same comparer; when it
		/// is true, "Key" and "key" are one key.
		/// </summary>
		[DataMember( Name = "IgnoreCase" )]
		bool _ignoreCase = false;

		// Index structure
		[NonSerialized]
		Dictionary<string, int> _index;

		[NonSerialized]
		KeyList _keys;

		[NonSerialized]
		ValueList _values;

		#region Constructors

		/// <summary>
		/// Builds the index before the first Add needs it, then copies every source entry through
		/// Add, so a null key in the source throws ArgumentNullException.
		/// </summary>
		public SealableStringDictionary( IDictionary<string, TValue> dictionary )
		{
			CreateIndex();

			_keys = new KeyList( this );
			_values = new ValueList( this );

			_data = new SealableDictionaryItems<string, TValue>();
			foreach( var item in dictionary )
			{
				Add( item.Key, item.Value );
			}
		}

		/// <summary>
		/// _ignoreCase must be set before CreateIndex reads it. With ignoreCase true, a source
		/// holding both "Key" and "key" makes whichever comes second in its enumeration throw
		/// InvalidOperationException as a duplicate.
		/// </summary>
		public SealableStringDictionary( IDictionary<string, TValue> dictionary, bool ignoreCase )
		{
			_ignoreCase = ignoreCase;
			CreateIndex();

			_keys = new KeyList( this );
			_values = new ValueList( this );

			_data = new SealableDictionaryItems<string, TValue>();

			foreach( var item in dictionary )
			{
				Add( item.Key, item.Value );
			}
		}

		/// <summary>
		/// Creates an empty index, so it runs only in the constructors and after deserialization,
		/// before any key has been indexed.
		/// </summary>
		private void CreateIndex()
		{
			if( _ignoreCase )
			{
				_index = new Dictionary<string, int>( StringComparer.OrdinalIgnoreCase );
			}
			else
			{
				_index = new Dictionary<string, int>( StringComparer.Ordinal );
			}
		}

		public SealableStringDictionary()
		{
			CreateIndex();

			_keys = new KeyList( this );
			_values = new ValueList( this );

			_data = new SealableDictionaryItems<string, TValue>();
		}

		public SealableStringDictionary( bool ignoreCase )
		{
			_ignoreCase = ignoreCase;

			CreateIndex();

			_keys = new KeyList( this );
			_values = new ValueList( this );

			_data = new SealableDictionaryItems<string, TValue>();
		}

		#endregion
		#region SOAP

		/// <summary>
		/// Seals the items, runs the subclass hook, and sets _locked last. Until that last step
		/// EnsureUnlocked still passes, so SealInternal may still change the dictionary. A second
		/// call runs the same three steps again.
		/// </summary>
		public void Seal()
		{
			_data.SealItems();
			SealInternal();
			_locked = true;
		}

		protected virtual void SealInternal()
		{
		}

		#endregion
		#region Serialization/Deserialization


		/// <summary>
		/// Lets EnsureUnlocked accept changes during deserialization even when the incoming Locked
		/// value is already true.
		/// </summary>
		[OnDeserializing]
		void OnDeserializing( StreamingContext context )
		{
			_isDeserializing = true;
		}

		/// <summary>
		/// Deserialization runs no constructor, so the comparer-based index and both views are
		/// recreated here before the flag is cleared.
		/// </summary>
		[OnDeserialized]
		void OnDeserialized( StreamingContext context )
		{
			// Recreate index
			OnDeserializedInternal();

			// The data members will complete their work after this method return.
			// This represents a problem because _data.Count is 0 at this point.
			// Solution, register a callback that completes this work at a later point when it is safe.
			_data.SetInternalDeserializationCallback( OnDeserializedRebuild );

			_isDeserializing = false;
		}

		void OnDeserializedInternal()
		{
			CreateIndex();

			_keys = new KeyList( this );
			_values = new ValueList( this );
		}

		/// <summary>
		/// Maps key i in _data to i for every stored item. Dictionary.Add throws ArgumentException
		/// if two stored keys are equal under the restored comparer.
		/// </summary>
		void OnDeserializedRebuild()
		{
			for( int i = 0; i < _data.Count; ++i )
			{
				var key = _data.GetKeyAt( i );
				_index.Add( key, i );
			}
		}

		#endregion

		#region HiX SealableDictionaryBase Specific


		public bool IsSealed
		{
			get { return _locked; }
		}

		/// <summary>
		/// Throws only when the dictionary is sealed and not deserializing. Each mutating member of
		/// the dictionary calls it before touching _index or _data.
		/// </summary>
		protected void EnsureUnlocked()
		{
			if( !_isDeserializing && _locked )
				throw new InvalidOperationException( "Dictionary is sealed" );
		}

		#endregion

		#region Dictionary<string,TValue>

		/// <summary>
		/// The checks run in the order null, seal, duplicate, so a rejected call changes nothing.
		/// The position returned by _data.Add becomes the key's index entry.
		/// </summary>
		public void Add( string key , TValue value )
		{
			if( key == null )
				throw new ArgumentNullException( "key" );

			EnsureUnlocked();

			if( _index.ContainsKey( key ) )
				throw new InvalidOperationException( "Duplicate key: " + key );

			var idx = _data.Add( key , value );
			_index.Add( key , idx );
		}

		public bool ContainsKey( string key )
		{
			return _index.ContainsKey( key );
		}

		public KeyList Keys
		{
			get { return _keys; }
		}

		public ValueList Values
		{
			get { return _values; }
		}

		/// <summary>
		/// A missing key returns false and changes nothing. A null key fails the seal check first
		/// when the dictionary is sealed; otherwise it throws ArgumentNullException from the index
		/// lookup.
		/// </summary>
		public bool Remove( string key )
		{
			EnsureUnlocked();

			int oldIndex;
			if( !_index.TryGetValue( key , out oldIndex ) )
				return false;

			_index.Remove( key );
			_data.RemoveAt( oldIndex );

			// Gives each key from the removed slot onward the position _data now reports for it.
			// With a, b, c stored at 0, 1, 2, removing a reindexes what sits at 0 and 1, so b maps
			// to 0 and c maps to 1.
			int newIndex = oldIndex;

			// Move all keys to their new position
			for( ; newIndex < _data.Count; ++newIndex )
			{
				var itemKey = _data.GetKeyAt( newIndex );
				_index[itemKey] = newIndex;
			}

			return true;
		}

		public bool TryGetValue( string key, out TValue value )
		{
			int i;
			if( !_index.TryGetValue( key , out i ) )
			{
				value = default(TValue);
				return false;
			}

			value = _data.GetValueAt( i );
			return true;
		}

		/// <summary>
		/// Cannot tell a missing key from one stored with default(TValue): for int values both
		/// return 0, so TryGetValue is needed to tell them apart.
		/// </summary>
		public TValue ValueOrDefault( string key )
		{
			int i;
			if( !_index.TryGetValue( key , out i ) )
				return default(TValue);
			return _data.GetValueAt( i );
		}

		public TValue ValueOrDefault( string key , TValue defaultValue )
		{
			int i;
			if( !_index.TryGetValue( key , out i ) )
				return defaultValue;
			return _data.GetValueAt( i );
		}

		#endregion

		#region IDictionary<string,TValue>

		public TValue this[string key]
		{
			get
			{
				int i = _index[key];

				return _data.GetValueAt( i );
			}
			set
			{
				EnsureUnlocked();

				// Unlike Dictionary, this setter only overwrites. A key that is not yet present
				// throws KeyNotFoundException from _index instead of being added.
				int i = _index[key];

				_data.SetValueAt( i , value );
			}
		}

		/// <summary>
		/// Addresses entries by the same positions that _index stores. The setter replaces only the
		/// value, so every key lookup stays valid.
		/// </summary>
		public TValue this[int index]
		{
			get
			{
				return _data.GetValueAt( index );
			}
			set
			{
				EnsureUnlocked();
				_data.SetValueAt( index, value );
			}
		}

		public void Clear()
		{
			EnsureUnlocked();

			_index.Clear();
			_data.Clear();
		}

		public int Count
		{
			get
			{
				return _index.Count;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return _locked;
			}
		}

		#endregion

		#region IEnumerable<KeyValuePair<string,TValue>>

		public IEnumerator<KeyValuePair<string,TValue>> GetEnumerator()
		{
			foreach( var item in _data )
				yield return item;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

		#region ICollection<KeyValuePair<string,TValue>>

		void ICollection<KeyValuePair<string, TValue>>.Add( KeyValuePair<string, TValue> item )
		{
			EnsureUnlocked();

			Add( item.Key , item.Value );
		}

		bool ICollection<KeyValuePair<string, TValue>>.Contains( KeyValuePair<string, TValue> item )
		{
			throw new NotSupportedException();
		}

		void ICollection<KeyValuePair<string, TValue>>.CopyTo( KeyValuePair<string, TValue>[] array , int arrayIndex )
		{
			_data.CopyTo( array , arrayIndex );
		}

		bool ICollection<KeyValuePair<string, TValue>>.Remove( KeyValuePair<string, TValue> item )
		{
			throw new NotSupportedException();
		}

		#endregion

		#region IDictionary<string,TValue>

		/// <summary>
		/// Through the interface, Keys and Values come from _data, not from the KeyList and
		/// ValueList views that the public properties return.
		/// </summary>
		ICollection<string> IDictionary<string, TValue>.Keys
		{
			get { return _data.Keys; }
		}

		ICollection<TValue> IDictionary<string, TValue>.Values
		{
			get { return _data.Values; }
		}

		#endregion

		#region IReadOnlyDictionary<string,TValue>

		IEnumerable<string> IReadOnlyDictionary<string, TValue>.Keys
		{
			get { return _data.Keys; }
		}

		IEnumerable<TValue> IReadOnlyDictionary<string, TValue>.Values
		{
			get { return _data.Values; }
		}

		#endregion

		#region KeyList/ValueList

		/// <summary>
		/// A read-only IList over the owner's keys in stored order. It keeps only the owner
		/// reference and reads _index and _data on each call, so it follows later changes. Every
		/// mutating member throws NotSupportedException.
		/// </summary>
		public sealed class KeyList : IList<string>
		{
			SealableStringDictionary<TValue> _owner;

			public KeyList( SealableStringDictionary<TValue> owner )
			{
				_owner = owner;
			}

			/// <summary>
			/// A hash lookup under the owner's comparer rather than a scan. With ignoreCase true,
			/// IndexOf("KEY") returns the position of a key stored as "key", and a missing key
			/// gives -1.
			/// </summary>
			public int IndexOf( string item )
			{
				if( item == null )
					throw new ArgumentNullException( "item" );
				int i;
				if( _owner._index.TryGetValue( item, out i ) )
					return i;
				return -1;
			}

			public string this[int index]
			{
				get
				{
					return _owner._data.GetKeyAt( index );
				}
				set
				{
					throw new NotSupportedException();
				}
			}

			public void Clear()
			{
				throw new NotSupportedException();
			}

			public bool Contains( string item )
			{
				if( item == null )
					throw new ArgumentNullException( "item" );
				return _owner._index.ContainsKey( item );
			}

			public void CopyTo( string[] array, int arrayIndex )
			{
				if( array == null ) throw new ArgumentNullException( "array == null" );
				if( arrayIndex < 0 || arrayIndex > array.Length ) throw new ArgumentOutOfRangeException( arrayIndex.ToString() , "(arrayIndex < 0) || (arrayIndex > array.Length)" );
				// Example: a 5-slot array with arrayIndex 3 has 2 free slots, so copying 3 keys
				// throws ArgumentException before any slot is written.
				if( array.Length - arrayIndex < this.Count ) throw new ArgumentException( "array.Length - arrayIndex) < Count" );

				for( int i = 0; i < _owner._data.Count; i++ )
				{
					array[arrayIndex + i] = _owner._data.GetKeyAt( i );
				}
			}

			public int Count
			{
				get
				{
					return _owner._index.Count;
				}
			}

			public bool IsReadOnly
			{
				get
				{
					return true;
				}
			}

			public bool Remove( string item )
			{
				throw new NotSupportedException();
			}

			public void RemoveAt( int index )
			{
				throw new NotSupportedException();
			}

			#region IEnumerable<TKey> Members

			/// <summary>
			/// Rechecks the owner's count on every step, so changes made during enumeration go
			/// undetected and the loop reads whatever sits at each position.
			/// </summary>
			public IEnumerator<string> GetEnumerator()
			{
				for( int i = 0; i < _owner._data.Count; i++ )
				{
					yield return _owner._data.GetKeyAt( i );
				}
			}

			#endregion

			#region IList<TKey> Members


			void IList<string>.Insert( int index, string item )
			{
				throw new NotSupportedException();
			}

			#endregion

			#region ICollection<TKey> Members

			void ICollection<string>.Add( string item )
			{
				throw new NotSupportedException();
			}

			#endregion

			#region IEnumerable Members

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			#endregion
		}

		public sealed class ValueList : IList<TValue>
		{
			SealableStringDictionary<TValue> _owner;

			public ValueList( SealableStringDictionary<TValue> owner )
			{
				_owner = owner;
			}

			/// <summary>
			/// Values have no index, so this scans from position 0 and returns the first match
			/// under EqualityComparer&lt;TValue&gt;.Default. For the values 5, 7, 5 it gives 0 for
			/// 5 and -1 for 9.
			/// </summary>
			public int IndexOf( TValue item )
			{
				for( int i = 0; i < _owner._data.Count; i++ )
				{
					if( EqualityComparer<TValue>.Default.Equals( _owner._data.GetValueAt( i ), item ) )
						return i;
				}
				return -1;
			}

			public TValue this[int index]
			{
				get
				{
					return _owner._data.GetValueAt( index );
				}
				set
				{
					throw new NotSupportedException();
				}
			}

			public void Clear()
			{
				throw new NotSupportedException();
			}

			public bool Contains( TValue item )
			{
				return IndexOf( item ) >= 0;
			}

			public void CopyTo( TValue[] array, int arrayIndex )
			{
				if( array == null )
					throw new ArgumentNullException( "array is empty" );

				if( arrayIndex < 0 || arrayIndex > array.Length )
					throw new ArgumentOutOfRangeException( arrayIndex.ToString() );

				if( ( array.Length - arrayIndex ) < Count )
					throw new ArgumentException();

				for( int i = 0; i < _owner._data.Count; i++ )
				{
					array[arrayIndex + i] = _owner._data.GetValueAt( i );
				}
			}

			public int Count
			{
				get
				{
					return _owner._index.Count;
				}
			}

			public bool IsReadOnly
			{
				get
				{
					return true;
				}
			}

			public bool Remove( TValue item )
			{
				throw new NotSupportedException();
			}

			public void RemoveAt( int index )
			{
				throw new NotSupportedException();
			}

			#region IEnumerable<TValue> implementation

			public IEnumerator<TValue> GetEnumerator()
			{
				for( var ii = 0; ii < _owner._data.Count; ii++ )
					yield return _owner._data.GetValueAt( ii );
			}

			#endregion

			#region IList<TValue> implementation

			void IList<TValue>.Insert( int index, TValue item )
			{
				throw new NotSupportedException();
			}

			#endregion

			#region ICollection<TValue> Members

			void ICollection<TValue>.Add( TValue item )
			{
				throw new NotSupportedException();
			}

			#endregion

			#region IEnumerable Members

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			#endregion
		}

		#endregion
	}
}
