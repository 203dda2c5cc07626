using System;

namespace ZenreNor.MacAllan
{
	/// <summary>
	/// Class which contains published property values decorated with the ExportToContextAttribute and the class id from <see cref="ExportToContextAttribute.ClassId"/>.
	/// </summary>
	internal sealed class PublishedPropertyValue : IEquatable<PublishedPropertyValue>
	{
		/// <summary>
		/// The published property this value originates from.
		/// </summary>
		private readonly PublishedProperty _source;


		/// <summary>
		/// Constructs a PublishedPropertyValue object using a category with a value.
		/// </summary>
		internal PublishedPropertyValue(PublishedProperty source, PublishedPropertyType propertyType, string classId, ExportToContextCategory category, object value)
		{
			ClassId = classId;
			Value = value;
			Category = category;
			PropertyType = propertyType;
			_source = source;
		}

		/// <summary>
		/// Gets or sets the class id of <see cref="Value"/>. 
		/// </summary>
		internal string ClassId { get; private set; }

		/// <summary>
		/// Gets or sets the value which is decorated with the <see cref="ExportToContextAttribute"/> with <see cref="ExportToContextAttribute.ClassId"/>  with value <see cref="ClassId"/>.
		/// </summary>
		internal object Value { get; set; }

		/// <summary>
		/// Gets or sets the category of <see cref="Value"/>.
		/// </summary>
		internal ExportToContextCategory Category { get; set; }

		/// <summary>
		/// Gets or sets the property type of <see cref="Value"/>.
		/// </summary>
		internal PublishedPropertyType PropertyType { get; private set; }

		/// <summary>
		/// Gets the description of the objects member in <see cref="Value"/>.
		/// </summary>
		internal string Description => _source.Description;


		/// <summary>
		/// Gets or sets the object that provides the object.
		/// </summary>
		internal object Provider { get; set; }

		/// <summary>
		/// Gets the property name where <see cref="Value"/> is located.
		/// </summary>
		internal string PropertyName => _source.PropertyName;

		/// <summary>
		/// Returns whether the value of this instance equals the value of <paramref name="other"/>.
		/// </summary>
		/// <param name="other">An object to compare with this instance.</param>
		/// <returns><c>true</c> if the value of this instance equals the value of <paramref name="other"/>.</returns>
		bool IEquatable<PublishedPropertyValue>.Equals(PublishedPropertyValue other)
		{
			// PropertyType, Provider and the source property are left out, so values that differ
			// only in these count as duplicates; a null other throws.
			return other.Category == Category && other.ClassId == ClassId && Equals(Value, other.Value);
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
		public override int GetHashCode()
		{
			// Only Value is hashed, which stays consistent with Equals because equal entries have
			// equal values. Value is mutable, so changing it while the entry sits in a hash set
			// breaks lookups.
			return Value?.GetHashCode() ?? 0;
		}
	}
}
