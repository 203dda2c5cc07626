/*
 * Turns values into JSON and back by pairing a CSJsonReader or CSJsonWriter with the static
 * CSJsonParser or CSJsonSerializer. String input is read directly. Stream input and output go
 * through a reader or a StreamDataWriter that a using block disposes when the call ends. String
 * output is gathered in a StringDataWriter and taken with Complete once writing is done. The async
 * interface members call the synchronous ones and wrap the result in an already completed
 * ValueTask. GetSerializer returns a private adapter that keeps four settings objects and passes
 * them, with tuple names given per call, into the same public methods.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Shared
{
    /// <summary>
    /// The class has no fields, so one instance can serve any number of calls, and the nested
    /// adapter simply creates a fresh one of its own.
    /// </summary>
    public sealed class CSDefaultJsonSerializer : IDefaultJsonSerializer
    {
        /// <summary>
        /// Settings left null are stored as null in the adapter and passed on as null on every
        /// call, which is exactly what these methods receive when their optional parameters are
        /// omitted.
        /// </summary>
        public IJsonSerializer GetSerializer(CSJsonSerializerSettings serializerSettings = null, CSJsonWriterSettings writerSettings = null, CSJsonParserSettings parserSettings = null, CSJsonReaderSettings readerSettings = null)
        {
            return new DefaultSerializer(serializerSettings, writerSettings, parserSettings, readerSettings);
        }

        /// <summary>
        /// Null or empty text returns default(T) without creating a reader, so a reference type
        /// gets null and a value type gets its zero value, e.g. 0 for int. Whitespace-only text is
        /// not caught here and goes on to the parser.
        /// </summary>
        public T Deserialize<T>(string json, CSJsonParserSettings parserSettings = null, CSJsonReaderSettings readerSettings = null, string[] tupleNames = null)
        {
            if (string.IsNullOrEmpty(json))
            {
                return default(T);
            }
            else
            {
                // The using block disposes the reader whether Parse returns or throws. The value
                // is returned from inside the block, after the parser has finished with the
                // reader.
                using (CSJsonReader r = new CSJsonReader(json, readerSettings))
                {
                    return CSJsonParser.Parse<T>(r, parserSettings, tupleNames);
                }
            }
        }

        /// <summary>
        /// This is the form for a type known only at run time. Null or empty text gives null even
        /// when objectType is a value type, rather than a boxed zero.
        /// </summary>
        public object Deserialize(string json, Type objectType, CSJsonParserSettings parserSettings = null, CSJsonReaderSettings readerSettings = null, string[] tupleNames = null)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            else
            {
                using (CSJsonReader r = new CSJsonReader(json, readerSettings))
                {
                    return CSJsonParser.Parse(r, objectType, parserSettings, tupleNames);
                }
            }
        }

        /// <summary>
        /// Unlike the string overloads, a stream has no empty-input shortcut. Only a null stream is
        /// rejected, with ArgumentNullException; an empty stream goes to the reader and parser as
        /// it is.
        /// </summary>
        public T Deserialize<T>(Stream stream, CSJsonParserSettings parserSettings = null, CSJsonReaderSettings readerSettings = null, string[] tupleNames = null)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }
            using (CSJsonReader r = new CSJsonReader(stream, readerSettings))
            {
                return CSJsonParser.Parse<T>(r, parserSettings, tupleNames);
            }
        }

        public object Deserialize(Stream stream, Type objectType, CSJsonParserSettings parserSettings = null, CSJsonReaderSettings readerSettings = null, string[] tupleNames = null)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }
            using (CSJsonReader r = new CSJsonReader(stream, readerSettings))
            {
                return CSJsonParser.Parse(r, objectType, parserSettings, tupleNames);
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
        public string Serialize<T>(T obj)
        {
            return Serialize(obj, null, null, null);
        }

        /// <summary>
        /// Complete is called only after Serialize has returned, so the string is taken once all
        /// writing is done. If Serialize throws, Complete is never reached and no partial string is
        /// returned.
        /// </summary>
        public string Serialize<T>(T obj, CSJsonSerializerSettings serializerSettings, CSJsonWriterSettings writerSettings, string[] tupleNames)
        {
            var stream = new CSJsonWriter.StringDataWriter();
            var writer = new CSJsonWriter(stream, writerSettings);
            CSJsonSerializer.Serialize(obj, writer, serializerSettings, tupleNames);
            return stream.Complete();
        }

        [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
        public void Serialize<T>(T obj, Stream stream)
        {
            Serialize(obj, stream, null, null, null);
        }

        /// <summary>
        /// A null stream is rejected before any writer is created, so nothing is left that would
        /// need disposing.
        /// </summary>
        public void Serialize<T>(T obj, Stream stream, CSJsonSerializerSettings serializerSettings, CSJsonWriterSettings writerSettings, string[] tupleNames)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }
            // The StreamDataWriter wrapping the caller's stream is disposed when the block ends,
            // whether the serializer returns or throws.
            using (var writerInstance = new CSJsonWriter.StreamDataWriter(stream))
            {
                var writer = new CSJsonWriter(writerInstance, writerSettings);
                CSJsonSerializer.Serialize(obj, writer, serializerSettings, tupleNames);
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
        public string Serialize(object obj, Type objectType)
        {
            return Serialize(obj, objectType, null, null, null);
        }

        /// <summary>
        /// Follows the same in-memory path as the generic string overload, with objectType handed
        /// to CSJsonSerializer in place of a type argument.
        /// </summary>
        public string Serialize(object obj, Type objectType, CSJsonSerializerSettings serializerSettings, CSJsonWriterSettings writerSettings, string[] tupleNames)
        {
            var stream = new CSJsonWriter.StringDataWriter();
            var writer = new CSJsonWriter(stream, writerSettings);
            CSJsonSerializer.Serialize(obj, objectType, writer, serializerSettings, tupleNames);
            return stream.Complete();
        }

        /// <summary>
        /// Stream shorthand with no settings. A null stream throws from the overload it calls.
        /// </summary>
        public void Serialize(object obj, Type objectType, Stream stream)
        {
            Serialize(obj, objectType, stream, null, null, null);
        }

        /// <summary>
        /// The stream is checked before the StreamDataWriter is made, and that writer is released
        /// on both normal return and exception, after the serializer has finished writing through
        /// it.
        /// </summary>
        public void Serialize(object obj, Type objectType, Stream stream, CSJsonSerializerSettings serializerSettings, CSJsonWriterSettings writerSettings, string[] tupleNames)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }
            using (var writerInstance = new CSJsonWriter.StreamDataWriter(stream))
            {
                var writer = new CSJsonWriter(writerInstance, writerSettings);
                CSJsonSerializer.Serialize(obj, objectType, writer, serializerSettings, tupleNames);
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
        ValueTask<T> IDefaultJsonSerializer.DeserializeAsync<T>(string json, CSJsonParserSettings parserSettings, CSJsonReaderSettings readerSettings, string[] tupleNames)
        {
            return new ValueTask<T>(Deserialize<T>(json, parserSettings, readerSettings, tupleNames));
        }

        [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
        ValueTask<object> IDefaultJsonSerializer.DeserializeAsync(string json, Type objectType, CSJsonParserSettings parserSettings, CSJsonReaderSettings readerSettings, string[] tupleNames)
        {
            return new ValueTask<object>(Deserialize(json, objectType, parserSettings, readerSettings, tupleNames));
        }

        [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
        ValueTask<T> IDefaultJsonSerializer.DeserializeAsync<T>(Stream stream, CSJsonParserSettings parserSettings, CSJsonReaderSettings readerSettings, string[] tupleNames)
        {
            return new ValueTask<T>(Deserialize<T>(stream, parserSettings, readerSettings, tupleNames));
        }

        [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
        ValueTask<object> IDefaultJsonSerializer.DeserializeAsync(Stream stream, Type objectType, CSJsonParserSettings parserSettings, CSJsonReaderSettings readerSettings, string[] tupleNames)
        {
            return new ValueTask<object>(Deserialize(stream, objectType, parserSettings, readerSettings, tupleNames));
        }

        [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
        ValueTask<string> IDefaultJsonSerializer.SerializeAsync<T>(T obj, CSJsonSerializerSettings serializerSettings, CSJsonWriterSettings writerSettings, string[] tupleNames)
        {
            return new ValueTask<string>(Serialize(obj, serializerSettings, writerSettings, tupleNames));
        }

        [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
        ValueTask IDefaultJsonSerializer.SerializeAsync<T>(T obj, Stream stream, CSJsonSerializerSettings serializerSettings, CSJsonWriterSettings writerSettings, string[] tupleNames)
        {
            Serialize(obj, stream, serializerSettings, writerSettings, tupleNames);
            return default(ValueTask);
        }

        [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
        ValueTask<string> IDefaultJsonSerializer.SerializeAsync(object obj, Type objectType, CSJsonSerializerSettings serializerSettings, CSJsonWriterSettings writerSettings, string[] tupleNames)
        {
            return new ValueTask<string>(Serialize(obj, objectType, serializerSettings, writerSettings, tupleNames));
        }

        [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
        ValueTask IDefaultJsonSerializer.SerializeAsync(object obj, Type objectType, Stream stream, CSJsonSerializerSettings serializerSettings, CSJsonWriterSettings writerSettings, string[] tupleNames)
        {
            Serialize(obj, objectType, stream, serializerSettings, writerSettings, tupleNames);
            return default(ValueTask);
        }

        /// <summary>
        /// Returns the reader without disposing it, so disposal passes to the caller, as
        /// JsonPathUtility does with (reader as IDisposable)?.Dispose(). Unlike the Deserialize
        /// overloads, the stream is not checked for null here.
        /// </summary>
        IJsonReader IDefaultJsonSerializer.CreateReader(Stream stream, CSJsonReaderSettings readerSettings)
        {
            return new CSJsonReader(stream, readerSettings);
        }

        /// <summary>
        /// JsonPathUtility uses this both for its single pass over a document and to re-read a
        /// captured sub-document. The text goes to CSJsonReader as it is, with no empty-string
        /// shortcut.
        /// </summary>
        IJsonReader IDefaultJsonSerializer.CreateReader(string json, CSJsonReaderSettings readerSettings)
        {
            return new CSJsonReader(json, readerSettings);
        }

        /// <summary>
        /// The StreamDataWriter is handed to JsonWriterWrapper together with the CSJsonWriter built
        /// on it, so after return only the wrapper refers to it. Nothing in this method disposes
        /// it.
        /// </summary>
        IJsonWriter IDefaultJsonSerializer.CreateWriter(Stream stream, CSJsonWriterSettings writerSettings)
        {
            var streamWriter = new CSJsonWriter.StreamDataWriter(stream);
            return new JsonWriterWrapper(new CSJsonWriter(streamWriter, writerSettings), streamWriter);
        }

        /// <summary>
        /// Adapter returned by GetSerializer. Its four settings are fixed at construction in
        /// readonly fields, and every member forwards to a private CSDefaultJsonSerializer with
        /// them, so only the value, type, stream and tuple names vary per call.
        /// </summary>
        private sealed class DefaultSerializer : IJsonSerializer
        {
            private readonly CSDefaultJsonSerializer _serializer;
            private readonly CSJsonSerializerSettings _serializerSettings;
            private readonly CSJsonWriterSettings _writerSettings;
            private readonly CSJsonParserSettings _parserSettings;
            private readonly CSJsonReaderSettings _readerSettings;

            public DefaultSerializer(CSJsonSerializerSettings serializerSettings, CSJsonWriterSettings writerSettings, CSJsonParserSettings parserSettings, CSJsonReaderSettings readerSettings)
            {
                // Because CSDefaultJsonSerializer has no fields, this instance adds no state
                // beyond the settings stored here.
                _serializer = new CSDefaultJsonSerializer();
                _serializerSettings = serializerSettings;
                _writerSettings = writerSettings;
                _parserSettings = parserSettings;
                _readerSettings = readerSettings;
            }

            [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
            public T Deserialize<T>(Stream json, string[] tupleNames)
            {
                return _serializer.Deserialize<T>(json, _parserSettings, _readerSettings, tupleNames);
            }

            [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
            public object Deserialize(Stream json, Type objectType, string[] tupleNames)
            {
                return _serializer.Deserialize(json, objectType, _parserSettings, _readerSettings, tupleNames);
            }

            [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Using default values properly")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Using default values properly")]
            public T Deserialize<T>(string json, string[] tupleNames)
            {
                return _serializer.Deserialize<T>(json, _parserSettings, _readerSettings, tupleNames);
            }

            [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Using default values properly")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Using default values properly")]
            public object Deserialize(string json, Type objectType, string[] tupleNames)
            {
                return _serializer.Deserialize(json, objectType, _parserSettings, _readerSettings, tupleNames);
            }

            [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Using default values properly")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Using default values properly")]
            public string Serialize(object obj, Type objectType, string[] tupleNames)
            {
                return _serializer.Serialize(obj, objectType, _serializerSettings, _writerSettings, tupleNames);
            }

            [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Using default values properly")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Using default values properly")]
            [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Using default values properly")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Using default values properly")]
            public void Serialize(object obj, Type objectType, Stream stream, string[] tupleNames)
            {
                _serializer.Serialize(obj, objectType, stream, _serializerSettings, _writerSettings, tupleNames);
            }

            [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Using default values properly")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Using default values properly")]
            public string Serialize<T>(T obj, string[] tupleNames)
            {
                return _serializer.Serialize(obj, _serializerSettings, _writerSettings, tupleNames);
            }

            [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
            public void Serialize<T>(T obj, Stream stream, string[] tupleNames)
            {
                _serializer.Serialize(obj, stream, _serializerSettings, _writerSettings, tupleNames);
            }

            [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Using default values properly")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Using default values properly")]
            ValueTask<T> IJsonSerializer.DeserializeAsync<T>(string json, string[] tupleNames)
            {
                return new ValueTask<T>(Deserialize<T>(json, tupleNames));
            }

            [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Using default values properly")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Using default values properly")]
            ValueTask<object> IJsonSerializer.DeserializeAsync(string json, Type objectType, string[] tupleNames)
            {
                return new ValueTask<object>(Deserialize(json, objectType, tupleNames));
            }

            [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
            ValueTask<T> IJsonSerializer.DeserializeAsync<T>(Stream json, string[] tupleNames)
            {
                return new ValueTask<T>(Deserialize<T>(json, tupleNames));
            }

            [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
            ValueTask<object> IJsonSerializer.DeserializeAsync(Stream json, Type objectType, string[] tupleNames)
            {
                return new ValueTask<object>(Deserialize(json, objectType, tupleNames));
            }

            [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Using default values properly")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Using default values properly")]
            ValueTask<string> IJsonSerializer.SerializeAsync<T>(T obj, string[] tupleNames)
            {
                return new ValueTask<string>(Serialize(obj, tupleNames));
            }

            [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
            ValueTask IJsonSerializer.SerializeAsync<T>(T obj, Stream stream, string[] tupleNames)
            {
                Serialize(obj, stream, tupleNames);
                return default(ValueTask);
            }

            [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Using default values properly")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Using default values properly")]
            ValueTask<string> IJsonSerializer.SerializeAsync(object obj, Type objectType, string[] tupleNames)
            {
                return new ValueTask<string>(Serialize(obj, objectType, tupleNames));
            }

            [SuppressMessage("Microsoft.Globalization", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Using default values properly")]
            ValueTask IJsonSerializer.SerializeAsync(object obj, Type objectType, Stream stream, string[] tupleNames)
            {
                Serialize(obj, objectType, stream, tupleNames);
                return default(ValueTask);
            }
        }
    }
}
