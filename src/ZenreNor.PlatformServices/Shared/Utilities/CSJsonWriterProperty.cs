using System;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	/// <summary>
	/// Class containing a CSJsonWriter property.
	/// </summary>
	public sealed class CSJsonWriterProperty
	{
		/// <summary>
		/// Creates an instance of the <see cref="CSJsonWriterProperty"/> class.
		/// </summary>
		/// <param name="name">Name of the property.</param>
		/// <param name="value">Value of the property.</param>
		/// <param name="valueType">Type of the value of the property.</param>
		public CSJsonWriterProperty(string name, object value, Type valueType)
		{
			// No argument is checked here; a null name, value or type is stored as given, and
			// handling it is left to the code that writes the property.
			Name = name;
			Value = value;
			ValueType = valueType;
		}

		/// <summary>
		/// Name of the property to add.
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// Value of the property to add.
		/// </summary>
		public object Value { get; private set; }

		/// <summary>
		/// Type of the value of the property to add.
		/// </summary>
		public Type ValueType { get; private set; }
	}
}
