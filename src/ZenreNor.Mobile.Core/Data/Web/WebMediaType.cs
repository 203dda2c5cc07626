namespace ZenreNor.Mobile.Core.Data.Web
{
    /// <summary>
    /// Media types for serializing and deserializing of web requests.
    /// </summary>
    public enum WebMediaType
    {
        /// <summary>
        /// Default media type. Currently equals <see cref="Json"/>
        /// </summary>
        Default = -1,

        /// <summary>
        /// JavaScript Object Notation serialization.
        /// </summary>
        Json = 0,

        /// <summary>
        /// Extensible Markup Language serialization.
        /// </summary>
        Xml = 1
    }
}
