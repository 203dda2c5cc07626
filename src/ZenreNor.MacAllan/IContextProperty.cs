/*
 * Describes one property taking part in context exchange: name, type, class id roles, description,
 * export attribute, and get or set against an owner object.
 */
using System;

namespace ZenreNor.MacAllan
{
	public interface IContextProperty
	{
		// properties
		string Name { get; }
		Type Type { get; }

		bool IsClassIdConsumer { get; }
		bool IsClassIdProvider { get; }

		string Description { get; }

		ExportToContextAttribute ExportToContextAttribute { get; }

		// methods
		bool CanExportToContext();
		bool CanImportFromContext();

		/// <summary>
		/// The owner is passed on each call, so a descriptor is not bound to one instance.
		/// </summary>
		object GetValue( object propertyOwner );
		void SetValue( object propertyOwner, object value );

		string GetClassId( object propertyOwner );
		bool HasClassId( object propertyOwner );

		bool IsA<T>();
	}
}
