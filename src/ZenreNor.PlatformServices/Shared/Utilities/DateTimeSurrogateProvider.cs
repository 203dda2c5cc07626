using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	/// <summary>
	/// Class for doing surrogacy for the DataContractSerialization of DateTimes.
	/// The surrogate is used for making sure that a serialized dates are done with a
	/// kind of Utc, while keeping the local date.
	/// </summary>
	public class DateTimeSurrogateProvider : ISerializationSurrogateProvider
	{
		/// <summary>
		/// Setup the native data from the deserialization process.
		/// </summary>
		/// <param name="obj">Deserialized object</param>
		/// <param name="targetType">Target type</param>
		/// <returns>Native data</returns>
		public object GetDeserializedObject(object obj, Type targetType)
		{
			// Deserialized values are returned as read. Only serialization is adjusted.
			return obj;
		}

		/// <summary>
		/// Setup the DataContract serializable output based on native data.
		/// </summary>
		/// <param name="obj">Native data</param>
		/// <param name="targetType">Target type</param>
		/// <returns>Serializable data</returns>
		public object GetObjectToSerialize(object obj, Type targetType)
		{
			if (obj is DateTime)
			{
				DateTime dt = (DateTime)obj;
				// Important for .NET Core. When DateTime desired object is used to for parameter into search query, it can gives wrong result
				// becuse DateTime.MaxValue.ToUniversalTime() = 12/31/9999 11:59:59 PM and in .Net Framework DateTime.MaxValue.ToUniversalTime() = 1/1/0001 12:00:00 AM (same as short serialized)
				if (dt == DateTime.MaxValue)
					return DateTime.MaxValue.ToUniversalTime();
				// MinValue gets the same conversion, so both ends of the range go through
				// ToUniversalTime.
				if (dt == DateTime.MinValue)
					return DateTime.MinValue.ToUniversalTime();
			}
			else
			{
				// For other class objects, DateTime properties marked with DataMember are
				// rewritten in place when they hold MinValue or MaxValue. The caller's object is
				// therefore changed by serialization.
				if (obj != null && targetType.IsClass)
				{
					// Non-public properties are included because DataMember can also mark private
					// members.
					foreach (var p in targetType.GetProperties(System.Reflection.BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance))
					{
						if (p.PropertyType == typeof(DateTime) && p.GetCustomAttribute(typeof(DataMemberAttribute), false) != null)
						{
							// Only the exact MinValue or MaxValue is replaced. Every other date is
							// left as it is.
							DateTime val = (DateTime)p.GetValue(obj);
							if (val == DateTime.MinValue)
								p.DeclaringType.GetProperty(p.Name, System.Reflection.BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(obj, DateTime.MinValue.ToUniversalTime());
							else if (val == DateTime.MaxValue)
								p.DeclaringType.GetProperty(p.Name, System.Reflection.BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(obj, DateTime.MaxValue.ToUniversalTime());
						}
					}
				}
			}

			return obj;
		}

		/// <summary>
		/// Setup the surrogate method
		/// </summary>
		/// <param name="type">The type to use surrogate for</param>
		/// <returns>The surrogate type to use</returns>
		public Type GetSurrogateType(Type type)
		{
			// Every type maps to itself, so no surrogate type is introduced and only
			// GetObjectToSerialize changes values.
			return type;
		}
	}
}
