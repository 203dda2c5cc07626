/*
 * Reads the BelongsToLogicAttribute of a type once through reflection and keeps the result per
 * type in a concurrent cache, so later lookups for the same type skip reflection.
 */
using System;
using System.Collections.Concurrent;

namespace ZenreNor.MacAllan
{
	internal static class BelongsToLogicCache
	{
		private static readonly ConcurrentDictionary<Type, BelongsToLogicAttribute> _belongsToLogicAttributes = new ConcurrentDictionary<Type, BelongsToLogicAttribute>();

		public static bool TryGetBelongsToLogic(Type type, out BelongsToLogicAttribute belongsToLogicAttribute)
		{
			if (!_belongsToLogicAttributes.TryGetValue(type, out belongsToLogicAttribute))
			{
				var attributes = type.GetCustomAttributes(typeof(BelongsToLogicAttribute), true);
				if (attributes.Length > 0)
				{
					belongsToLogicAttribute = (BelongsToLogicAttribute)attributes[0];
				}

				// A miss is cached as null too. If another thread stored the type first, its value
				// is kept.
				_belongsToLogicAttributes.AddOrUpdate(
					type,
					belongsToLogicAttribute,
					(t, oldAttribute) => oldAttribute
				);
			}

			return belongsToLogicAttribute != null;
		}

		public static bool TryGetClassId(Type type, out string classId)
		{
			TryGetBelongsToLogic(type, out var attribute);
			// A type without the attribute yields a null class id and false.
			classId = attribute?.ClassId;
			return classId != null;
		}
	}
}
