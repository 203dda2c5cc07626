using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Client.Connectivity {
  /// <summary>
  /// Intended for external usage.  Provides options related to presenting and reading serialized JSON objects.
  /// </summary>
  public sealed class ConnectionProviderJsonOptions {
    /// <summary>
    /// Initialize an instance of the the <see cref="ConnectionProviderJsonOptions"/> class.
    /// </summary>
    /// <param name="serializerSettings">
    /// Controls the serialization of objects into their JSON representation.
    /// </param>
    /// <param name="writerSettings">
    /// Controls how serialized JSON is formatted.
    /// </param>
    /// <param name="readerSettings">
    /// Controls how serialized JSON is parsed.
    /// </param>
    /// <param name="parserSettings">
    /// Controls which rules are used to parse serialized JSON.
    /// </param>
    public ConnectionProviderJsonOptions(
      CSJsonSerializerSettings serializerSettings
      , CSJsonWriterSettings writerSettings
      , CSJsonReaderSettings readerSettings
      , CSJsonParserSettings parserSettings) {
      // Each argument is stored as given, with no null check or copy, so a null setting passes
      // through to whoever reads the property. Callers that share one settings object across
      // instances will see any later changes made to it.
      SerializerSettings = serializerSettings;
      WriterSettings = writerSettings;
      ReaderSettings = readerSettings;
      // All four properties are get-only and set only here, so the choice of settings is fixed
      // once the instance is built; to use different settings, create a new instance.
      ParserSettings = parserSettings;
    }

    /// <summary>
    /// Controls the serialization of objects into their JSON representation.
    /// </summary>
    /// <value>Controls the serialization of objects into their JSON representation.</value>
    public CSJsonSerializerSettings SerializerSettings { get; }

    /// <summary>
    /// Controls how serialized JSON is formatted.
    /// </summary>
    /// <value>Controls how serialized JSON is formatted.</value>
    public CSJsonWriterSettings WriterSettings { get; }

    /// <summary>
    /// Controls how serialized JSON is parsed.
    /// </summary>
    /// <value>Controls how serialized JSON is parsed.</value>
    public CSJsonReaderSettings ReaderSettings { get; }

    /// <summary>
    /// Controls which rules are used to parse serialized JSON.
    /// </summary>
    /// <value>Controls which rules are used to parse serialized JSON.</value>
    public CSJsonParserSettings ParserSettings { get; }
  }
}
