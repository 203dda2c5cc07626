namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Indicates the type can provide a server context.
    /// </summary>
    /// <remarks>
    /// This interface is semi-deprecated, as HiX Portal Mobile's architecture
    /// acquires one store per active connection, and implicitly a session per store.
    /// These can be obtained using the GetStore() and GetSession() extension methods
    /// in the HiX Portal Mobile client library.
    /// </remarks>
    public interface IServerContext
    {
        /// <summary>
        /// The URI of the user object owned by the user for this context.
        /// </summary>
        string UserUri { get; }
    }
}
