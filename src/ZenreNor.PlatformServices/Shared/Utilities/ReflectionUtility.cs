using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	/// <summary>
	/// Reflection helpers that the json serializer and parser use to read and fill objects.
	/// </summary>
	internal static class ReflectionUtility
	{
		/// <summary>
		/// Tells whether the type is, or implements, the interface. A generic type definition matches any of its constructed types.
		/// </summary>
		public static bool HasInterface(this Type type, Type interfaceType)
		{
			return GetInterfaceType(type, interfaceType) != null;
		}

		/// <summary>
		/// Returns the interface the type is or implements that matches the given interface or generic interface definition; null when none.
		/// </summary>
		public static Type GetInterfaceType(this Type type, Type interfaceType)
		{
			IEnumerable<Type> candidates = type.GetTypeInfo().ImplementedInterfaces;
			if (type.GetTypeInfo().IsInterface)
			{
				candidates = new[] { type }.Concat(candidates);
			}
			if (!interfaceType.GetTypeInfo().IsGenericTypeDefinition)
			{
				return candidates.FirstOrDefault(x => x == interfaceType);
			}
			return candidates.FirstOrDefault(x => x.GetTypeInfo().IsGenericType && x.GetGenericTypeDefinition() == interfaceType);
		}

		/// <summary>
		/// Returns a function that gets the enumerator of an object of the given enumerable type.
		/// </summary>
		public static Func<object, IEnumerator> ToIEnumerator(this Type enumerableType)
		{
			return x => ((IEnumerable)x).GetEnumerator();
		}

		/// <summary>
		/// Returns a function that reads the property from an object.
		/// </summary>
		public static Func<TObject, TValue> CreatePropertyGetter<TObject, TValue>(this PropertyInfo property)
		{
			return x => (TValue)property.GetValue(x);
		}

		/// <summary>
		/// Returns a function that reads the field from an object.
		/// </summary>
		public static Func<TObject, TValue> CreateFieldGetter<TObject, TValue>(this FieldInfo field)
		{
			return x => (TValue)field.GetValue(x);
		}

		/// <summary>
		/// Returns an action that sets the property of an object.
		/// </summary>
		public static Action<TObject, TValue> CreatePropertySetter<TObject, TValue>(PropertyInfo property)
		{
			return (x, value) => property.SetValue(x, value);
		}

		/// <summary>
		/// Returns an action that sets the field of an object.
		/// </summary>
		public static Action<TObject, TValue> CreateFieldSetter<TObject, TValue>(FieldInfo field)
		{
			return (x, value) => field.SetValue(x, value);
		}

		/// <summary>
		/// Returns an action that adds an item to a collection of the given type.
		/// </summary>
		public static Action<TCollection, TItem> CreateCollectionAdd<TCollection, TItem>(Type collectionType, Type itemType)
		{
			var collectionInterface = collectionType.GetInterfaceType(typeof(ICollection<>).MakeGenericType(itemType));
			var add = (collectionInterface ?? collectionType).GetRuntimeMethod("Add", new[] { itemType })
				?? typeof(IList).GetRuntimeMethod("Add", new[] { typeof(object) });
			return (collection, item) => add.Invoke(collection, new object[] { item });
		}

		/// <summary>
		/// Returns a function that turns a List&lt;T&gt; into a T[].
		/// </summary>
		public static Func<TList, TArray> CreateToArray<TList, TArray>(Type listType)
		{
			var toArray = listType.GetRuntimeMethod("ToArray", Type.EmptyTypes);
			return list => (TArray)toArray.Invoke(list, null);
		}

		/// <summary>
		/// Returns an action that adds a key and a value to a dictionary of the given type.
		/// </summary>
		public static Action<TDictionary, TKey, TValue> CreateDictionaryAdd<TDictionary, TKey, TValue>(Type dictionaryType, Type keyType, Type valueType)
		{
			var dictionaryInterface = dictionaryType.GetInterfaceType(typeof(IDictionary<,>).MakeGenericType(keyType, valueType));
			var add = dictionaryInterface?.GetRuntimeMethod("Add", new[] { keyType, valueType })
				?? typeof(IDictionary).GetRuntimeMethod("Add", new[] { typeof(object), typeof(object) });
			return (dictionary, key, value) => add.Invoke(dictionary, new object[] { key, value });
		}

		/// <summary>
		/// Returns an action that adds a KeyValuePair&lt;TKey, TValue&gt; to a dictionary of the given type.
		/// </summary>
		public static Action<TDictionary, TKeyValue> CreateDictionaryAddKeyValue<TDictionary, TKeyValue>(Type dictionaryType, Type keyType, Type valueType)
		{
			var add = CreateDictionaryAdd<TDictionary, object, object>(dictionaryType, keyType, valueType);
			var pairType = typeof(KeyValuePair<,>).MakeGenericType(keyType, valueType);
			var getKey = GetKeyFromKeyValuePair(pairType);
			var getValue = GetValueFromKeyValuePair(pairType);
			return (dictionary, pair) => add(dictionary, getKey(pair), getValue(pair));
		}

		/// <summary>
		/// Returns a function that reads the key of a boxed KeyValuePair of the given type.
		/// </summary>
		public static Func<object, object> GetKeyFromKeyValuePair(Type keyValuePairType)
		{
			var property = keyValuePairType.GetRuntimeProperty("Key");
			return x => property.GetValue(x);
		}

		/// <summary>
		/// Returns a function that reads the value of a boxed KeyValuePair of the given type.
		/// </summary>
		public static Func<object, object> GetValueFromKeyValuePair(Type keyValuePairType)
		{
			var property = keyValuePairType.GetRuntimeProperty("Value");
			return x => property.GetValue(x);
		}

		/// <summary>
		/// Returns a function that tells whether a boxed Nullable of the given type has a value.
		/// </summary>
		public static Func<object, bool> NullableHasValue(Type nullableType)
		{
			// A Nullable without value boxes to null, one with a value boxes to its value.
			return x => x != null;
		}

		/// <summary>
		/// Returns a function that reads the value of a boxed Nullable of the given type.
		/// </summary>
		public static Func<object, object> NullableValue(Type nullableType)
		{
			return x => x;
		}

		/// <summary>
		/// Returns the default value of the type: null for reference types and Nullable, the zero value for other value types.
		/// </summary>
		public static object GetDefaultTypeValue(Type type)
		{
			return type.GetTypeInfo().IsValueType ? Activator.CreateInstance(type) : null;
		}
	}
}
