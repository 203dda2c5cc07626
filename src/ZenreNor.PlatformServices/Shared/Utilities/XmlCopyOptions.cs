namespace ZenreNor.PlatformServices.Shared.Utilities
{
    /// <summary>
    /// Options for XML copy operations.
    /// </summary>
    public sealed class XmlCopyOptions
    {
        /// <summary>
        /// Gets or sets whether whitespace should be preserved when load an xml file.
        /// </summary>
        public bool PreserveWhitespace { get; set; }
    }
}
