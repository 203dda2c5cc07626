namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Enum to specify the type of mutation
    /// </summary>
    public enum MutationType
    {
        /// <summary>
        /// The type is creating an instance
        /// </summary>
        Create = 1,

        /// <summary>
        /// The type is updating an instance
        /// </summary>
        Update = 2,

        /// <summary>
        /// The type is deleting an instance
        /// </summary>
        Delete = 4,
    }
}
