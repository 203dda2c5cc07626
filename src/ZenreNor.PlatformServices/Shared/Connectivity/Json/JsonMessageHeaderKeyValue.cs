using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Shared.Connectivity.Json
{
    /// <summary>
    /// Represents a key-value object.
    /// </summary>
    [CSJsonObject]
    internal sealed class JsonMessageHeaderKeyValue
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [CSJsonProperty(Name = "name", IsRequired = true)]
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        [CSJsonProperty(Name = "value", IsRequired = true)]
        public string Value { get; set; }
    }
}
