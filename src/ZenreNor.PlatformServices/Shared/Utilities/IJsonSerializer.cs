/*
 * Serializer whose methods take no settings, only an optional tupleNames array. It mirrors the
 * operation set of IDefaultJsonSerializer: four Deserialize and four Serialize forms, each with a
 * ValueTask async twin. An instance comes from IDefaultJsonSerializer.GetSerializer, which holds
 * the settings.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	public interface IJsonSerializer
	{
		/// <summary>
		/// The Deserialize input is a string or a Stream; both parameters are named json. The
		/// generic forms return T, and the Type forms return object.
		/// </summary>
		T Deserialize<T>(string json, string[] tupleNames = null);
		object Deserialize(string json, Type objectType, string[] tupleNames = null);
		T Deserialize<T>(Stream json, string[] tupleNames = null);
		object Deserialize(Stream json, Type objectType, string[] tupleNames = null);

		ValueTask<T> DeserializeAsync<T>(string json, string[] tupleNames = null);
		ValueTask<object> DeserializeAsync(string json, Type objectType, string[] tupleNames = null);
		ValueTask<T> DeserializeAsync<T>(Stream json, string[] tupleNames = null);
		ValueTask<object> DeserializeAsync(Stream json, Type objectType, string[] tupleNames = null);

		/// <summary>
		/// The forms without a Stream return the JSON text. The Stream forms write into the given
		/// stream and return nothing, or a plain ValueTask when async.
		/// </summary>
		string Serialize<T>(T obj, string[] tupleNames = null);
		void Serialize<T>(T obj, Stream stream, string[] tupleNames = null);
		string Serialize(object obj, Type objectType, string[] tupleNames = null);
		void Serialize(object obj, Type objectType, Stream stream, string[] tupleNames = null);

		ValueTask<string> SerializeAsync<T>(T obj, string[] tupleNames = null);
		ValueTask SerializeAsync<T>(T obj, Stream stream, string[] tupleNames = null);
		ValueTask<string> SerializeAsync(object obj, Type objectType, string[] tupleNames = null);
		ValueTask SerializeAsync(object obj, Type objectType, Stream stream, string[] tupleNames = null);
	}
}
