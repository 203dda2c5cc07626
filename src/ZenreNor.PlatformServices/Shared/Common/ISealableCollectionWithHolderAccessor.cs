/*
 * Declares a sealable, list-like contract over holder objects H, each wrapping an item of type T.
 * It offers positional access, predicate search, insertion, removal and enumeration of holders.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace ZenreNor.PlatformServices.Shared.Common
{
	public interface ISealableCollectionWithHolderAccessor<H, T> : ISealable where H : ISealableCollectionHolder<T>
	{
		H this[int index] { get; set; }
		H Find( Predicate<H> predicate );
		int IndexOf( H item );
		void Insert( int index, H item );
		void RemoveAt( int index );
		int Count { get; }
		bool IsReadOnly { get; }
		void Add( H item );
		void Clear();
		bool Contains( H item );
		void CopyTo( H[] array, int arrayIndex );
		bool Remove( H item );
		IEnumerator<H> GetEnumerator();
	}
}
