using System;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	/// <summary>
	/// Marks a class or struct that CSJsonSerializer and CSJsonParser handle without a DataContract attribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
	public sealed class CSJsonObjectAttribute : Attribute
	{
		/// <summary>
		/// Determines if a collection is written as a single value when it holds one item, and read from a single value or an array.
		/// </summary>
		public bool IsSingleOrMultiValue { get; set; }

		/// <summary>
		/// Determines if no log message is written when an optional member is missing while parsing.
		/// </summary>
		public bool DisableMissingOptionalMemberLogMessage { get; set; }
	}
}
