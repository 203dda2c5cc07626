using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Shared.Connectivity.Json
{
    /// <summary>
    /// Represents the message-header security.
    /// </summary>
    [CSJsonObject(DisableMissingOptionalMemberLogMessage = true)]
    internal sealed class JsonMessageHeaderSecurity
    {
        /// <summary>
        /// Gets or sets the timestamp.
        /// </summary>
        /// <value>
        /// The timestamp.
        /// </value>
        [CSJsonProperty(Name = "timestamp", IsRequired = true)]
        public JsonMessageHeaderSecurityTimestamp Timestamp { get; set; }
        /// <summary>
        /// Gets or sets the authentication token.
        /// </summary>
        /// <value>
        /// The authentication token.
        /// </value>
        [CSJsonProperty(Name = "authenticationToken", IsRequired = false)]
        public JsonMessageHeaderSecurityAuthenticationToken AuthenticationToken { get; set; }
        /// <summary>
        /// Gets or sets the initialize token.
        /// </summary>
        /// <value>
        /// The initialize token.
        /// </value>
        [CSJsonProperty(Name = "initToken", IsRequired = false)]
        public JsonMessageHeaderSecurityInitToken InitToken { get; set; }
        /// <summary>
        /// Gets or sets the token reference.
        /// </summary>
        /// <value>
        /// The token reference.
        /// </value>
        [CSJsonProperty(Name = "tokenReference", IsRequired = false)]
        public JsonMessageHeaderSecurityTokenReference TokenReference { get; set; }
    }
}
