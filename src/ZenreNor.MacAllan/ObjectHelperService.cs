/*
 * Internal helpers that classify types as object or collection, convert both to and from strings,
 * read class ids and create a void object.
 */
using System;

namespace ZenreNor.MacAllan
{
	/// <summary>
	/// Unknown is the first member and therefore equals zero, so it is what
	/// default(PublishedPropertyType) yields.
	/// </summary>
	enum PublishedPropertyType
	{
		Unknown,
		Object,
		Collection,
	}

	interface IObjectHelperService
	{
		bool IsAssignableFromObject( Type type );
		bool IsAssignableFromCollection( Type type );

		string ObjectToStream( object objectToStream );
		object StreamToObject( string stream );

		string CollectionToStream( object collectionToStream );
		object StreamToCollection( string stream );

		string GetClassId( object targetObject );

		bool IsValidOrNewObject( object targetObject );

		bool TryGetClassId( Type resultType, out string classId );

		object CreateVoidObject();
	}
}
