using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Shared.Connectivity.Json
{
    /// <summary>
    /// Represents the json object "activityId".
    /// </summary>
    [CSJsonObject(DisableMissingOptionalMemberLogMessage = true)]
    internal sealed class JsonMessageHeaderActivityId
    {
        /// <summary>
        /// Gets or sets the correlation identifier.
        /// </summary>
        /// <value>
        /// The correlation identifier.
        /// </value>
        [CSJsonProperty(Name = "correlationId", IsRequired = true)]
        public string CorrelationId { get; set; }
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        [CSJsonProperty(Name = "activityId", IsRequired = true)]
        public string Id { get; set; }
    }
}
