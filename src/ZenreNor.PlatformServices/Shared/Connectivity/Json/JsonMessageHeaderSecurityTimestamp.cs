using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Shared.Connectivity.Json
{
    /// <summary>
    /// Represents the json object "timestamp".
    /// </summary>
    [CSJsonObject(DisableMissingOptionalMemberLogMessage = true)]
    internal sealed class JsonMessageHeaderSecurityTimestamp
    {
        /// <summary>
        /// Gets or sets the created time.
        /// </summary>
        /// <value>
        /// The created time.
        /// </value>
        [CSJsonProperty(Name = "created", IsRequired = true)]
        public string Created { get; set; }
        /// <summary>
        /// Gets or sets when the message expires.
        /// </summary>
        /// <value>
        /// When the message expires.
        /// </value>
        [CSJsonProperty(Name = "expires", IsRequired = true)]
        public string Expires { get; set; }
    }
}
