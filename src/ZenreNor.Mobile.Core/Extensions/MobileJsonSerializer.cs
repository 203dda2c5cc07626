using ZenreNor.Mobile.Core.Tools;
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Extensions
{
	/// <summary>
	/// Provides extension for serializing and de-serializing MobilePackage and String.
	/// </summary>
    public static class MobileJsonSerializer
	{
		/// <summary>
		///   Serializes TDataType to a JSON string.
		/// </summary>
		/// <typeparam name="TDataType"><paramref name="dataToSerialize"/>'s object <see langword="type"/></typeparam>
		/// <param name="dataToSerialize">The data to serialize.</param>
		/// <returns>
		///   A JSON string.
		/// </returns>
		/// <exception cref="System.InvalidOperationException">
		/// Thrown if TDataType is not allowed.
		/// </exception>
        public static string Serialize<TDataType>(this TDataType dataToSerialize)
	    {
	        // Declaring the type as object is refused, because then the runtime type alone would
	        // decide the JSON shape.
	        if (typeof (TDataType) == typeof (object))
	        {
	            throw new InvalidOperationException($"Type TDataType({typeof (TDataType)}) cannot be of type {typeof (object)}.");
            }

	        // This check only matches the open generic IEnumerable<> type itself, so a closed type
	        // such as IEnumerable<int> or List<int> still passes.
	        if (typeof (TDataType) == typeof (IEnumerable<>))
	        {
	            throw new InvalidOperationException($"Type TDataType({typeof (TDataType)}) cannot be a raw list. Please wrap this list in a object.");
	        }

	        return SerialisationTool.SerializeDataToString(dataToSerialize);
	    }

	    /// <summary>
	    /// This non-generic form applies the same two type checks to a type given at runtime.
	    /// </summary>
	    internal static string Serialize(this object dataToSerialize, Type dataType)
	    {
		    if (dataType == typeof (object))
		    {
			    throw new InvalidOperationException($"Type {dataType} cannot be of type {typeof (object)}.");
		    }

		    if (dataType == typeof (IEnumerable<>))
		    {
			    throw new InvalidOperationException($"Type {dataType} cannot be a raw list. Please wrap this list in a object.");
		    }

		    return SerialisationTool.SerializeDataToString(dataToSerialize, dataType);
	    }

	    /// <summary>
	    /// Deserializes the json string to the specified type TDataType.
	    /// </summary>
	    /// <typeparam name="TDataType">The type the deserialized string should be cast into.</typeparam>
	    /// <param name="jsonToDeserialize">The json string to deserialize.</param>
	    /// <returns>
	    /// The object deserialized as TDataType.
	    /// </returns>
		/// <exception cref="System.InvalidOperationException">
		/// Thrown if TDataType is not allowed.
		/// </exception>
        public static TDataType Deserialize<TDataType>(this string jsonToDeserialize)
		{
			if (typeof (TDataType) == typeof (object))
			{
				throw new InvalidOperationException($"Type TDataType({typeof (TDataType)}) cannot be of type {typeof (object)}.");
			}

			if (typeof (TDataType) == typeof (IEnumerable<>))
			{
				throw new InvalidOperationException($"Type TDataType({typeof (TDataType)}) cannot be a raw list. Please wrap this list in a object.");
			}

			return SerialisationTool.DeserializeDataFromString<TDataType>(jsonToDeserialize);
		}

	    /// <summary>
	    /// This mirrors the generic Deserialize for a type known only at runtime; the result must
	    /// be cast by the caller.
	    /// </summary>
	    public static object Deserialize(this string jsonToDeserialize, Type dataType)
	    {
		    if (dataType == typeof (object))
		    {
			    throw new InvalidOperationException($"Type TDataType({dataType}) cannot be of type {typeof (object)}.");
		    }

		    if (dataType == typeof (IEnumerable<>))
		    {
			    throw new InvalidOperationException($"Type TDataType({dataType}) cannot be a raw list. Please wrap this list in a object.");
		    }

		    return SerialisationTool.DeserializeDataFromString(jsonToDeserialize, dataType);
	    }
    }
}
