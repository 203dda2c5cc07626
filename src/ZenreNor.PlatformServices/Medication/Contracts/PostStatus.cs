namespace ZenreNor.PlatformServices.Medication.Contracts
{
    /// <summary>
    /// Defines the result of a Post operation.
    /// </summary>
    public enum PostStatus
    {
        /// <summary>
        /// The post was succesfully committed.
        /// </summary>
        Succes,

        /// <summary>
        /// The post was not committed due to the fact that the PreAction was based on false assumptions (validation failures).
        /// </summary>
        ValidationError,

        /// <summary>
        /// The post was succesfully committed; the same value as <see cref="Succes"/>.
        /// </summary>
        OK = Succes,

        /// <summary>
        /// The post needs a warning to be confirmed.
        /// </summary>
        Warning = 2,
    }
}
