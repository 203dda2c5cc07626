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
        ValidationError
    }
}
