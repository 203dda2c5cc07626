/*
 * Supplies context contents, either all objects and all collections or only those matching a class
 * id and an ExportToContextCategory, plus an emptiness flag.
 */
using System.Collections.Generic;

namespace ZenreNor.MacAllan
{
	public interface IContextProvider
	{
		bool IsEmpty { get; }

		// methods
		IEnumerable<object> GetObjectsByClassId( string classId, ExportToContextCategory category );

		IEnumerable<object> GetCollectionsByClassId( string classId, ExportToContextCategory category );
		IEnumerable<object> GetObjects();

		IEnumerable<object> GetCollections();
	}
}
