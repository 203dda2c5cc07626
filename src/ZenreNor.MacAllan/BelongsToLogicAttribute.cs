using System;

namespace ZenreNor.MacAllan
{
	/// <summary>
	/// Indicates an (Action-) parameter belongs to a certain logic class by their id.
	/// This means that any parameters with this attribute specified will be resolved
	/// via the context.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
	public sealed class BelongsToLogicAttribute : Attribute
	{
		/// <summary>
		/// Indicates an (Action-) parameter belongs to a certain logic class by their id.
		/// </summary>
		/// <param name="classId">The class Id.</param>
		public BelongsToLogicAttribute(string classId)
		{
			// Null is rejected so that a present attribute always has a class id.
			ClassId = classId ?? throw new ArgumentNullException(nameof(classId));
		}

		/// <summary>
		/// Gets the class id.
		/// </summary>
		public string ClassId { get; }
	}
}
