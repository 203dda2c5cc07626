using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Shared.Connectivity.Json
{
    /// <summary>
    /// Represents a json-message header.
    /// </summary>
    [CSJsonObject(DisableMissingOptionalMemberLogMessage = true)]
    internal sealed class JsonMessageHeader
    {
        /// <summary>
        /// Gets or sets the action.
        /// </summary>
        /// <value>
        /// The action.
        /// </value>
        [CSJsonProperty(Name = "action", IsRequired = true)]
        public string Action { get; set; }
        /// <summary>
        /// Gets or sets the message identifier.
        /// </summary>
        /// <value>
        /// The message identifier.
        /// </value>
        [CSJsonProperty(Name = "messageId", IsRequired = false)]
        public string MessageId { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is fault.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is fault; otherwise, <c>false</c>.
        /// </value>
        [CSJsonProperty(Name = "isFault", IsRequired = false)]
        public bool IsFault { get; set; }
        /// <summary>
        /// Gets or sets the activity identifier.
        /// </summary>
        /// <value>
        /// The activity identifier.
        /// </value>
        [CSJsonProperty(Name = "activityId", IsRequired = false)]
        public JsonMessageHeaderActivityId ActivityId { get; set; }
        /// <summary>
        /// Gets or sets the relates to.
        /// </summary>
        /// <value>
        /// The relates to.
        /// </value>
        [CSJsonProperty(Name = "relatesTo", IsRequired = false)]
        public string RelatesTo { get; set; }
        /// <summary>
        /// Gets or sets to.
        /// </summary>
        /// <value>
        /// To.
        /// </value>
        [CSJsonProperty(Name = "to", IsRequired = false)]
        public string To { get; set; }
        /// <summary>
        /// Gets or sets the security.
        /// </summary>
        /// <value>
        /// The security.
        /// </value>
        [CSJsonProperty(Name = "security", IsRequired = true)]
        public JsonMessageHeaderSecurity Security { get; set; }
        /// <summary>
        /// Gets or sets the options.
        /// </summary>
        /// <value>
        /// The options.
        /// </value>
        [CSJsonProperty(Name = "options", IsRequired = false)]
        public JsonMessageHeaderKeyValue[] Options { get; set; }
    }
}
