using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Shared.Connectivity.Json
{
    /// <summary>
    /// Represents the json object "authenticationToken" for the security-header of a message.
    /// </summary>
    [CSJsonObject(DisableMissingOptionalMemberLogMessage = true)]
    internal sealed class JsonMessageHeaderSecurityAuthenticationToken
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        [CSJsonProperty(Name = "id", IsRequired = false)]
        public string Id { get; set; }
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        [CSJsonProperty(Name = "data", IsRequired = true)]
        public string Data { get; set; }
        /// <summary>
        /// Gets or sets the application identifier.
        /// </summary>
        /// <value>
        /// The application identifier.
        /// </value>
        [CSJsonProperty(Name = "appId", IsRequired = true)]
        public string AppId { get; set; }
        /// <summary>
        /// Gets or sets the session identifier.
        /// </summary>
        /// <value>
        /// The session identifier.
        /// </value>
        [CSJsonProperty(Name = "sessionId", IsRequired = true)]
        public string SessionId { get; set; }
        /// <summary>
        /// Gets or sets the signature.
        /// </summary>
        /// <value>
        /// The signature.
        /// </value>
        [CSJsonProperty(Name = "signature", IsRequired = true)]
        public string Signature { get; set; }
    }
}
