using System;
using System.Collections.ObjectModel;

namespace ZenreNor.MacAllan
{
	/// <summary>
	/// Contains published property value collection.
	/// </summary>
	internal class PublishedPropertyValueCollection : ObservableCollection<PublishedPropertyValue>
	{
		/// <summary>
		/// Replaces all <see cref="PublishedPropertyValue.Value"/>s for the specified <paramref name="classId"/> and <paramref name="replaceObjects"/> value, or <paramref name="replaceCollections"/> when not a object, with <paramref name="newValue"/>.
		/// </summary>
		/// <param name="classId">The class id of the published property value.</param>
		/// <param name="newValue">The new published property value to use.</param>
		/// <param name="replaceObjects">Replaces the newValue in an empty <see cref="PublishedPropertyValue.Value"/> when this parameter is set to <c>true</c>,
		/// for Object instances.</param>
		/// <param name="replaceCollections">Replaces the newValue in an empty <see cref="PublishedPropertyValue.Value"/>> when this parameter is set to <c>true</c>,
		/// for Collection instances.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1801")]
		public void ReplaceAll(string classId, object newValue, bool replaceObjects = true, bool replaceCollections = false)
		{
			// A null newValue skips the type checks and clears every matching entry.
			if (newValue != null)
			{
				// With both flags true, newValue must pass both the object and the collection
				// check or this throws.
				if (replaceObjects && !ObjectHelper.IsAssignableFromObject(newValue.GetType()))
				{
					throw new InvalidOperationException("Attempt to replace object with non object");
				}
				if (replaceCollections && !ObjectHelper.IsAssignableFromCollection(newValue.GetType()))
				{
					throw new InvalidOperationException("Attempt to replace collection with non collection");
				}
			}

			foreach (PublishedPropertyValue propertyValue in this)
			{
				// The class id is compared as a plain string with ordinal equality; a null classId
				// matches only entries whose ClassId is null.
				if (propertyValue.ClassId == classId)
				{
					if (((propertyValue.PropertyType == PublishedPropertyType.Object) && replaceObjects) ||
						((propertyValue.PropertyType == PublishedPropertyType.Collection) && replaceCollections))
					{
						// The value is replaced in place. Items are not replaced, so the
						// ObservableCollection raises no CollectionChanged for this.
						propertyValue.Value = newValue;
					}
				}
			}
		}
	}
}
