using System;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Extensions
{
	/// <summary>
	/// Provides extension methods for serializing IEnumerable{T} to a <see cref="HiXCollectionReference" /> object.
	/// </summary>
	public static class HiXCollectionReferenceExtensions
	{
		/// <summary>
		/// Transforms an IEnumerable to a <see cref="HiXCollectionReference" />.
		/// </summary>
		/// <typeparam name="T"><paramref name="collection"/>'s object <see langword="type"/>.</typeparam>
		/// <param name="collection">The collection to serialize.</param>
		/// <param name="classId">(Optional) The class identifier. If not supplied this will be inferring from the HiXObjectReference in the collection.</param>
		/// <returns>The <paramref name="collection"/> transformed as a <see cref="HiXCollectionReference" /></returns>
		/// <exception cref="System.ArgumentException">
		/// classId was not supplied and could not be inferred from the collection
		/// </exception>
		public static HiXCollectionReference ToHiXCollectionReference<T>(this IEnumerable<T> collection, string classId = null) where T : IObjectModel
		{
			// The class id from the collection is used only when none is supplied; an empty string
			// counts as not supplied.
			if (string.IsNullOrEmpty(classId))
			{
				// Only the first element is checked. If that element or its object id is null, the
				// id cannot be inferred even when later elements carry one.
				classId = collection.FirstOrDefault()?.ObjectId?.ClassId;
				if (classId == null)
				{
					// A null collection reaches this throw whenever no class id is supplied, since
					// FirstOrDefault is then called on it.
					throw new ArgumentException("classId was not supplied and could not be inferred from the collection");
				}
			}

			// The null check below matters only when a class id was passed in; without one, a null
			// collection has already thrown above.
			var reference = new HiXCollectionReference(classId);
			if (collection != null)
			{
				// Null elements and elements without an object id are dropped rather than added as
				// empty references.
				reference.AddRange(collection.Select(om => om?.ObjectId).Where(hor => hor != null));
			}
			return reference;
		}
	}
}
