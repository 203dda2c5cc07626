/*
 * Converts objects to and from XML with DataContractSerializer, as strings or over streams. Each
 * method builds a serializer for the runtime or requested type and attaches a
 * DateTimeSurrogateProvider, so DateTime values pass through the same surrogate in both
 * directions. The deserializers return null or default for a null stream or a null or empty string
 * instead of throwing.
 */
namespace ZenreNor.PlatformServices.Shared.Utilities {
  using System;
  using System.IO;
  using System.Runtime.Serialization;

  public static class XmlUtilities {
    public static string Serialize(object obj) {
      var settings = new DataContractSerializerSettings();
      // obj.GetType() uses the runtime type, so a subclass passed as object keeps its own
      // contract; a null obj throws NullReferenceException here.
      var serializer = new DataContractSerializer(obj.GetType(), settings);
      serializer.SetSerializationSurrogateProvider(new DateTimeSurrogateProvider());
      using (var mem = new MemoryStream()) {
        serializer.WriteObject(mem, obj);
        var bytes = mem.ToArray();
        // The bytes are decoded with PSEncodingHelper.UTF8, the same encoding the string
        // Deserialize overloads use to read text back.
        return PSEncodingHelper.UTF8.GetString(bytes, 0, bytes.Length);
      }
    }

    public static void Serialize(object obj, Stream stream) {
      var settings = new DataContractSerializerSettings();
      var serializer = new DataContractSerializer(obj.GetType(), settings);
      serializer.SetSerializationSurrogateProvider(new DateTimeSurrogateProvider());
      // The stream is not closed here and is left positioned after the written XML.
      serializer.WriteObject(stream, obj);
    }

    public static T Deserialize<T>(string xml) {
      // For a value type T an empty string gives its default, e.g. 0 for int, rather than an
      // error.
      if (String.IsNullOrEmpty(xml)) return default(T);

      var settings = new DataContractSerializerSettings();
      using (var mem = new MemoryStream(PSEncodingHelper.UTF8.GetBytes(xml))) {
        var serializer = new DataContractSerializer(typeof(T), settings);
        serializer.SetSerializationSurrogateProvider(new DateTimeSurrogateProvider());
        return (T)serializer.ReadObject(mem);
      }
    }

    /// <summary>
    /// Non-generic form for when the type is only known at run time; the caller casts the result.
    /// </summary>
    public static object Deserialize(string xml, Type objectType) {
      if (String.IsNullOrEmpty(xml)) {
        return null;
      }

      var settings = new DataContractSerializerSettings();
      using (var mem = new MemoryStream(PSEncodingHelper.UTF8.GetBytes(xml))) {
        var serializer = new DataContractSerializer(objectType, settings);
        serializer.SetSerializationSurrogateProvider(new DateTimeSurrogateProvider());
        return serializer.ReadObject(mem);
      }
    }

    public static T Deserialize<T>(Stream xml) {
      if (xml == null) return default(T);
      var settings = new DataContractSerializerSettings();
      var serializer = new DataContractSerializer(typeof(T), settings);
      serializer.SetSerializationSurrogateProvider(new DateTimeSurrogateProvider());
      // Reading starts at the stream's current position, and the stream is not disposed here.
      return (T)serializer.ReadObject(xml);
    }

    public static object Deserialize(Stream xml, Type objectType) {
      if (xml == null) {
        return null;
      }

      var settings = new DataContractSerializerSettings();
      var serializer = new DataContractSerializer(objectType, settings);
      serializer.SetSerializationSurrogateProvider(new DateTimeSurrogateProvider());

      // Same as the generic stream overload, but the caller chooses the type at run time and gets
      // back an object.
      return serializer.ReadObject(xml);
    }
  }
}
