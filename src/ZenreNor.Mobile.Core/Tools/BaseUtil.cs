using ZenreNor.Mobile.Core.Data;

using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNor.Mobile.Core.Tools
{
	public static class BaseUtil
	{
		/// <summary>
		/// Parses the value (an ObjectModelField presumably) to a typed IEnumerable
		/// </summary>
		/// <typeparam name="T">Type of each entry</typeparam>
		/// <param name="value">Value to parse. May be null, in which case null is returned</param>
		public static IEnumerable<T> ValueToCollection<T>(object value)
		{
			if (value == null)
			{
				return null;
			}
			// Non-enumerable values throw InvalidCastException; casting is lazy, so bad elements
			// fail only when enumerated.
			return ((System.Collections.IEnumerable)value).Cast<T>();
		}

		public static IEnumerable<T> ObjectModelFieldValueToCollection<T>(this IObjectModelField field)
		{
			// A null field or a null value both yield null, not an empty sequence.
			return ValueToCollection<T>(field?.Value);
		}
	}
}
