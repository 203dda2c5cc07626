using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	/// <summary>
	/// Creates the objects the json parser fills.
	/// </summary>
	internal static class TypeInstantiator
	{
		/// <summary>
		/// Creates an instance through the parameterless constructor, public or not; a type without one is created uninitialized, as data contracts are.
		/// </summary>
		public static object Instantiate(Type type)
		{
			var typeInfo = type.GetTypeInfo();
			if (typeInfo.IsValueType || typeInfo.DeclaredConstructors.Any(x => !x.IsStatic && x.GetParameters().Length == 0))
			{
				return Activator.CreateInstance(type, true);
			}
			return FormatterServices.GetUninitializedObject(type);
		}
	}
}
