namespace ZenreNor.PlatformServices.Routing.Contracts
{
    /// <summary>
    /// Contact update status
    /// </summary>
    public enum ContactUpdateStatus
    {
        /// <summary>
        /// Serialized by member name. Renaming or reordering these members changes the contract for
        /// clients.
        /// </summary>
        Success,
        Failure
    }
}
