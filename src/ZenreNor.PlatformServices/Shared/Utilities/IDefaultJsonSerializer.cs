/*
 * Front end for JSON work that takes settings on each call. Reads use parser and reader settings,
 * and writes use serializer and writer settings. Every settings parameter and tupleNames is
 * optional and defaults to null. Each operation comes in string and Stream forms, both generic and
 * Type-based, with ValueTask twins for async use.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	public interface IDefaultJsonSerializer
	{
		/// <summary>
		/// Takes all four settings kinds at once and returns an IJsonSerializer whose own methods
		/// take no settings, so the settings chosen here stay fixed for that serializer.
		/// </summary>
		IJsonSerializer GetSerializer(CSJsonSerializerSettings serializerSettings = null, CSJsonWriterSettings writerSettings = null, CSJsonParserSettings parserSettings = null, CSJsonReaderSettings readerSettings = null);

		/// <summary>
		/// These give a reader over a Stream or a JSON string, or a writer over a Stream, for
		/// token-level work through IJsonReader or IJsonWriter.
		/// </summary>
		IJsonReader CreateReader(Stream stream, CSJsonReaderSettings readerSettings = null);
		IJsonReader CreateReader(string json, CSJsonReaderSettings readerSettings = null);
		IJsonWriter CreateWriter(Stream stream, CSJsonWriterSettings writerSettings = null);

		/// <summary>
		/// The generic forms return T. The Type forms return object, which the caller must cast to
		/// objectType.
		/// </summary>
		T Deserialize<T>(string json, CSJsonParserSettings parserSettings = null, CSJsonReaderSettings readerSettings = null, string[] tupleNames = null);
		object Deserialize(string json, Type objectType, CSJsonParserSettings parserSettings = null, CSJsonReaderSettings readerSettings = null, string[] tupleNames = null);
		T Deserialize<T>(Stream stream, CSJsonParserSettings parserSettings = null, CSJsonReaderSettings readerSettings = null, string[] tupleNames = null);
		object Deserialize(Stream stream, Type objectType, CSJsonParserSettings parserSettings = null, CSJsonReaderSettings readerSettings = null, string[] tupleNames = null);

		/// <summary>
		/// Async versions of the four Deserialize forms, returning ValueTask with the same T or
		/// object result.
		/// </summary>
		ValueTask<T> DeserializeAsync<T>(string json, CSJsonParserSettings parserSettings = null, CSJsonReaderSettings readerSettings = null, string[] tupleNames = null);
		ValueTask<object> DeserializeAsync(string json, Type objectType, CSJsonParserSettings parserSettings = null, CSJsonReaderSettings readerSettings = null, string[] tupleNames = null);
		ValueTask<T> DeserializeAsync<T>(Stream stream, CSJsonParserSettings parserSettings = null, CSJsonReaderSettings readerSettings = null, string[] tupleNames = null);
		ValueTask<object> DeserializeAsync(Stream stream, Type objectType, CSJsonParserSettings parserSettings = null, CSJsonReaderSettings readerSettings = null, string[] tupleNames = null);

		/// <summary>
		/// The forms without a Stream return the JSON as a string. The Stream forms write into the
		/// given stream and return nothing.
		/// </summary>
		string Serialize<T>(T obj, CSJsonSerializerSettings serializerSettings = null, CSJsonWriterSettings writerSettings = null, string[] tupleNames = null);
		void Serialize<T>(T obj, Stream stream, CSJsonSerializerSettings serializerSettings = null, CSJsonWriterSettings writerSettings = null, string[] tupleNames = null);
		string Serialize(object obj, Type objectType, CSJsonSerializerSettings serializerSettings = null, CSJsonWriterSettings writerSettings = null, string[] tupleNames = null);
		void Serialize(object obj, Type objectType, Stream stream, CSJsonSerializerSettings serializerSettings = null, CSJsonWriterSettings writerSettings = null, string[] tupleNames = null);

		/// <summary>
		/// Async versions of the four Serialize forms; the Stream forms return a plain ValueTask.
		/// </summary>
		ValueTask<string> SerializeAsync<T>(T obj, CSJsonSerializerSettings serializerSettings = null, CSJsonWriterSettings writerSettings = null, string[] tupleNames = null);
		ValueTask SerializeAsync<T>(T obj, Stream stream, CSJsonSerializerSettings serializerSettings = null, CSJsonWriterSettings writerSettings = null, string[] tupleNames = null);
		ValueTask<string> SerializeAsync(object obj, Type objectType, CSJsonSerializerSettings serializerSettings = null, CSJsonWriterSettings writerSettings = null, string[] tupleNames = null);
		ValueTask SerializeAsync(object obj, Type objectType, Stream stream, CSJsonSerializerSettings serializerSettings = null, CSJsonWriterSettings writerSettings = null, string[] tupleNames = null);
	}
}
