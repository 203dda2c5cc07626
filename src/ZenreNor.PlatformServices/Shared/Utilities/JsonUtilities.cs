/*
 * Serializes and deserializes JSON through a process-wide default serializer and through a
 * DataContract-based path. The default can be registered once. If nothing is registered, the first
 * read of Default creates a CSDefaultJsonSerializer, and any registration after that throws, so
 * registration must come before the first read. The static DataContract methods wrap
 * DataContractJsonSerializer and turn strings into UTF-8 bytes, without a byte order mark, through
 * PSEncodingHelper. The private adapter exposes those methods as an IJsonSerializer.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Shared.Utilities;

public static class JsonUtilities
{
    /// <summary>
    /// Shared by RegisterDefaultJsonSerializer and Default. Once it holds a non-null value, neither
    /// of them replaces it.
    /// </summary>
    private static IDefaultJsonSerializer _default;

    /// <summary>
    /// Throws if a serializer was registered earlier or if Default has already been read. Passing
    /// null leaves the field null, so Default will later fall back to its own serializer.
    /// </summary>
    public static void RegisterDefaultJsonSerializer(IDefaultJsonSerializer serializer)
    {
        // This unlocked check makes the common failure cheap. The repeat check inside the lock
        // catches two threads that both passed here at the same time.
        if (_default != null) throw new InvalidOperationException("Default serializer is already registered");
        lock (_syncRoot)
        {
            if (_default != null) throw new InvalidOperationException("Default serializer is already registered");
            _default = serializer;
        }
    }

    public static IDefaultJsonSerializer Default
    {
        get
        {
            // The fast path takes no lock once a serializer is set.
            if (_default != null) return _default;
            if (_default == null)
                lock (_syncRoot)
                {
                    // Re-checked under the lock so that concurrent first readers assign only one
                    // instance. It also stops a registration that wins the lock first from being
                    // overwritten.
                    if (_default == null) _default = new CSDefaultJsonSerializer();
                }

            return _default;
        }
    }

    /// <summary>
    /// The lock shared by registration and lazy creation.
    /// </summary>
    private static readonly object _syncRoot = new object();

    /// <summary>
    /// Adapts the static DataContract methods to IJsonSerializer. Every tupleNames argument is
    /// accepted but never passed on.
    /// </summary>
    private sealed class DataContractSerializer : IJsonSerializer
    {
        public object Deserialize(Stream json, Type objectType, string[] tupleNames)
        {
            return DataContract.Deserialize(json, objectType);
        }

        public object Deserialize(string json, Type objectType, string[] tupleNames)
        {
            return DataContract.Deserialize(json, objectType);
        }

        public T Deserialize<T>(Stream json, string[] tupleNames)
        {
            return DataContract.Deserialize<T>(json);
        }

        public T Deserialize<T>(string json, string[] tupleNames)
        {
            return DataContract.Deserialize<T>(json);
        }

        public string Serialize(object obj, Type objectType, string[] tupleNames)
        {
            return DataContract.Serialize(obj, objectType);
        }

        public void Serialize(object obj, Type objectType, Stream stream, string[] tupleNames)
        {
            DataContract.Serialize(obj, objectType, stream);
        }

        public string Serialize<T>(T obj, string[] tupleNames)
        {
            return DataContract.Serialize(obj, typeof(T));
        }

        public void Serialize<T>(T obj, Stream stream, string[] tupleNames)
        {
            DataContract.Serialize(obj, typeof(T), stream);
        }

        /// <summary>
        /// The async members run the synchronous call and wrap its result. Any exception is
        /// therefore thrown directly from the call instead of through the returned ValueTask.
        /// </summary>
        ValueTask<T> IJsonSerializer.DeserializeAsync<T>(string json, string[] tupleNames)
        {
            return new ValueTask<T>(Deserialize<T>(json, tupleNames));
        }

        ValueTask<object> IJsonSerializer.DeserializeAsync(string json, Type objectType, string[] tupleNames)
        {
            return new ValueTask<object>(Deserialize(json, objectType, tupleNames));
        }

        ValueTask<T> IJsonSerializer.DeserializeAsync<T>(Stream json, string[] tupleNames)
        {
            return new ValueTask<T>(Deserialize<T>(json, tupleNames));
        }

        ValueTask<object> IJsonSerializer.DeserializeAsync(Stream json, Type objectType, string[] tupleNames)
        {
            return new ValueTask<object>(Deserialize(json, objectType, tupleNames));
        }

        ValueTask<string> IJsonSerializer.SerializeAsync<T>(T obj, string[] tupleNames)
        {
            // This binds to the generic Serialize<T>, so the serializer is built for the static
            // type T rather than the runtime type of obj.
            return new ValueTask<string>(Serialize(obj, tupleNames));
        }

        ValueTask IJsonSerializer.SerializeAsync<T>(T obj, Stream stream, string[] tupleNames)
        {
            Serialize(obj, stream, tupleNames);
            return new ValueTask();
        }

        ValueTask<string> IJsonSerializer.SerializeAsync(object obj, Type objectType, string[] tupleNames)
        {
            return new ValueTask<string>(Serialize(obj, objectType, tupleNames));
        }

        ValueTask IJsonSerializer.SerializeAsync(object obj, Type objectType, Stream stream, string[] tupleNames)
        {
            Serialize(obj, objectType, stream, tupleNames);
            return new ValueTask();
        }
    }

    public static class DataContract
    {
        public static IJsonSerializer GetSerializer()
        {
            // Returns a fresh adapter on each call; the adapter holds no state.
            return new DataContractSerializer();
        }

        public static T Deserialize<T>(string json)
        {
            // A null or empty string gives default(T), for example null for a class or 0 for int.
            // A whitespace-only string is not caught here and goes on to the reader.
            if (string.IsNullOrEmpty(json)) return default(T);
            DataContractJsonSerializerSettings settings = new DataContractJsonSerializerSettings();
            // The text is encoded to UTF-8 bytes without a BOM and read from an in-memory stream,
            // which is disposed after reading.
            using (MemoryStream memoryStream = new MemoryStream(PSEncodingHelper.UTF8.GetBytes(json)))
            {
                return (T)new DataContractJsonSerializer(typeof(T), settings).ReadObject(memoryStream);
            }
        }

        public static object Deserialize(string json, Type objectType)
        {
            if (string.IsNullOrEmpty(json)) return null;
            DataContractJsonSerializerSettings settings = new DataContractJsonSerializerSettings();
            using (MemoryStream memoryStream = new MemoryStream(PSEncodingHelper.UTF8.GetBytes(json)))
            {
                return new DataContractJsonSerializer(objectType, settings).ReadObject(memoryStream);
            }
        }

        public static T Deserialize<T>(Stream json)
        {
            // Unlike the string overloads, a null stream throws instead of giving a default.
            // Reading starts at the stream's current position, and this method does not dispose
            // the stream.
            if (json == null) throw new ArgumentNullException("json");
            DataContractJsonSerializerSettings settings = new DataContractJsonSerializerSettings();
            return (T)new DataContractJsonSerializer(typeof(T), settings).ReadObject(json);
        }

        public static object Deserialize(Stream json, Type objectType)
        {
            if (json == null) throw new ArgumentNullException("json");
            DataContractJsonSerializerSettings settings = new DataContractJsonSerializerSettings();
            return new DataContractJsonSerializer(objectType, settings).ReadObject(json);
        }

        public static string Serialize(object obj)
        {
            DataContractJsonSerializerSettings settings = new DataContractJsonSerializerSettings();
            // Only this overload passes obj through DateTimeSurrogateProvider first. The
            // serializer is then built for the type of whatever object the provider returns. A
            // null obj throws NullReferenceException here.
            obj = new DateTimeSurrogateProvider().GetObjectToSerialize(obj, obj.GetType());
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(obj.GetType(), settings);
            using (MemoryStream memoryStream = new MemoryStream())
            {
                serializer.WriteObject(memoryStream, obj);
                // ToArray copies only the bytes written, not the stream's unused buffer capacity.
                byte[] bytes = memoryStream.ToArray();
                return PSEncodingHelper.UTF8.GetString(bytes, 0, bytes.Length);
            }
        }

        public static string Serialize(object obj, Type objectType)
        {
            DataContractJsonSerializerSettings settings = new DataContractJsonSerializerSettings();
            // The serializer is built for the given objectType, not the runtime type, and no
            // surrogate step runs.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(objectType, settings);
            using (MemoryStream memoryStream = new MemoryStream())
            {
                serializer.WriteObject(memoryStream, obj);
                byte[] bytes = memoryStream.ToArray();
                return PSEncodingHelper.UTF8.GetString(bytes, 0, bytes.Length);
            }
        }

        public static void Serialize(object obj, Stream stream)
        {
            if (stream == null) throw new ArgumentNullException("stream");
            DataContractJsonSerializerSettings settings = new DataContractJsonSerializerSettings();
            // Uses the runtime type of obj, so a null obj throws here. The output is written at
            // the stream's current position, and the stream is left open for the caller.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(obj.GetType(), settings);
            serializer.WriteObject(stream, obj);
        }

        public static void Serialize(object obj, Type objectType, Stream stream)
        {
            if (stream == null) throw new ArgumentNullException("stream");
            DataContractJsonSerializerSettings settings = new DataContractJsonSerializerSettings();
            // Because the type is given explicitly, a null obj does not fail on GetType here.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(objectType, settings);
            serializer.WriteObject(stream, obj);
        }
    }
}
