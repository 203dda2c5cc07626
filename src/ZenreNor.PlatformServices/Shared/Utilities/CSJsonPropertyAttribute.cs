using System;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	/// <summary>
	/// Marks a property or field that CSJsonSerializer writes and CSJsonParser reads.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
	public sealed class CSJsonPropertyAttribute : Attribute
	{
		/// <summary>
		/// Json name of the member; the member name when not set.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Determines if the member must be present when parsing.
		/// </summary>
		public bool IsRequired { get; set; }

		/// <summary>
		/// Determines if the member is written when it holds the default value of its type.
		/// </summary>
		public bool EmitDefaultValue { get; set; } = true;

		/// <summary>
		/// Position of the member in the written object; -1 when not set.
		/// </summary>
		public int Order { get; set; } = -1;

		/// <summary>
		/// Determines if a collection member is written as a single value when it holds one item, and read from a single value or an array.
		/// </summary>
		public bool IsSingleOrMultiValue { get; set; }

		/// <summary>
		/// Determines if no $type member is written for the value of this member.
		/// </summary>
		public bool NoTypeName { get; set; }
	}
}
