namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Enum to specify the state of the session
    /// </summary>
    public enum SessionState
    {
        /// <summary>
        /// There is an active HiX session but the app has no offline encryption key
        /// </summary>
        Preparing = 0,

        /// <summary>
        /// There is an active HiX session and the app has an offline encryption key
        /// </summary>
        Active = 1,

        /// <summary>
        /// The app has an offline encryption key but no longer has an active HiX session
        /// </summary>
        Expired = 2,

        /// <summary>
        /// There is an offline encryption file available, but it is not readable
        /// </summary>
        Frozen = 3,

        /// <summary>
        /// The client does not have an active HiX session.
        /// The offline encryption was removed because it is considered deprecated.
        /// </summary>
        Deprecated = 4,
    }
}
