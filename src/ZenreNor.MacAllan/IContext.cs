/*
 * Context view with an emptiness flag, its provider, typed lookup by class id, and enumeration of
 * held objects and collections.
 */
using System.Collections.Generic;

namespace ZenreNor.MacAllan
{
	public interface IContext
	{
		bool IsEmpty { get; }
		IContextProvider ContextProvider { get; }

		/// <summary>
		/// The class constraint restricts T to reference types.
		/// </summary>
		T GetValue<T>( string classId, ContextSearchOptions searchOptions ) where T : class;
		IEnumerable<object> GetObjectsAndCollections();
	}
}
