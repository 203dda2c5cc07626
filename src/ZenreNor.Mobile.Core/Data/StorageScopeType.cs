namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// The type of the storage scope.
    /// </summary>
    public enum StorageScopeType {
        /// <summary>
        /// The storage scope type for a scoping an app.
        /// </summary>
        App,

        /// <summary>
        /// The storage scope type for a scoping an environment.
        /// </summary>
        Environment,

        /// <summary>
        /// The storage scope type for a scoping a user.
        /// </summary>
        User,

        /// <summary>
        /// The storage scope type for a scoping a rights user.
        /// </summary>
        RightsUser,
        HiX,
        None,
    }
}
