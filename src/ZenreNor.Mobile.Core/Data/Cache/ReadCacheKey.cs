namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Describes a read cache key.
    /// </summary>
    public struct ReadCacheKey
    {
        /// <summary>
        /// Contains the call this cache item represents.
        /// </summary>
        public string Uri { get; set; }

        /// <summary>
        /// The ID of the currently logged-in user.
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// The ID of the currently selected environment.
        /// </summary>
        public string EnvironmentId { get; set; }

        /// <summary>
        /// The ID of the currently locked patient, if any.
        /// </summary>
        public string PatientId { get; set; }

        /// <summary>
        /// The serialized parameters of this call.
        /// </summary>
        public string SerializedParameters { get; set; }
    }
}
