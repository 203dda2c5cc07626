namespace ZenreNor.Mobile.Core.Data
{
    using ZenreNor.Mobile.Core.Services.Interface;

    /// <summary>
    /// Indicates the type can provide a context for its members.
    /// </summary>
    public interface IHasContext : IServerContext
    {
        /// <summary>
        /// The service that handles the communication requests to the server that provides this context.
        /// </summary>
        IHasCommunicationService CommunicationService { get; }

        /// <summary>
        /// The log service.
        /// </summary>
        ILogService LogService { get; }

        /// <summary>
        /// Gets the URL for the login page for this server.
        /// </summary>
        string LogoUrl { get; }

        /// <summary>
        /// The caching namespace to use for this context. If multiple contexts point to the same database
        /// multiple users can use the same cache for data. If you wish to have individual caches for each user,
        /// this value should be different for each user.
        /// </summary>
        string CacheNamespace { get; }
    }

    /// <summary>
    /// Provides data to <see cref="ILogServiceFactory"/> in order to create new instances of <see cref="ILogService"/>
    /// for a specific server context.
    /// </summary>
    public interface ILogServiceFactory
    {
        /// <summary>
        /// The factory method to create the instance of the <see cref="ILogService"/> inner core class to use.
        /// </summary>
        /// <param name="context">The current context.</param>
        /// <returns>An instance of the <see cref="ILogService"/> class to use.</returns>
        ILogService Create(IServerContext context);
    }
}
