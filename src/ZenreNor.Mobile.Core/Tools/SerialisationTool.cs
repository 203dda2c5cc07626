/*
 * Converts objects to and from JSON strings with the platform's JSON utilities. Each call
 * registers the data type's assembly as the default assembly name, and type validation is on for
 * every deserialization.
 */
using ZenreNor.PlatformServices.Shared.Utilities;
using System;

namespace ZenreNor.Mobile.Core.Tools
{
	internal static class SerialisationTool
	{
		const bool UseTypeValidation = true;

		internal static string SerializeDataToString(object data, Type dataType)
		{
			var s = new CSJsonSerializerSettings();

			s.AddDefaultAssemblyName(dataType.Assembly.GetName());

			return JsonUtilities.Default.Serialize(data, dataType, s);
		}

		internal static object DeserializeDataFromString(string dataStream, Type expectedDataType)
		{
			var s = new CSJsonParserSettings();
			s.TypeValidation = UseTypeValidation;

			s.AddDefaultAssemblyName(expectedDataType.Assembly.GetName());

			return JsonUtilities.Default.Deserialize(dataStream, expectedDataType, s);
		}

		/// <summary>
		/// The generic overloads take the assembly from the type argument rather than the value, so
		/// a null value still resolves one.
		/// </summary>
		internal static string SerializeDataToString<TData>(TData data)
		{
			var s = new CSJsonSerializerSettings();

			s.AddDefaultAssemblyName(typeof(TData).Assembly.GetName());

			return JsonUtilities.Default.Serialize(data, s);
		}

		internal static TData DeserializeDataFromString<TData>(string dataStream)
		{
			var s = new CSJsonParserSettings();
			s.TypeValidation = UseTypeValidation;

			s.AddDefaultAssemblyName(typeof(TData).Assembly.GetName());

			return JsonUtilities.Default.Deserialize<TData>(dataStream, s);
		}
	}
}
