using ZenreNor.Mobile.Analytics.ServiceCallDefinitions;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Analytics.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;


namespace ZenreNor.Mobile.Analytics.Repositories
{
    /// <summary>
    /// Repository for <see cref="SessionService"/>.
    /// </summary>
    /// <seealso cref="Repository" />
    sealed class SessionRepository : Repository
    {
        /// <summary>
        /// Null until Instance is first read, then holds the one SessionRepository that every later
        /// read returns. The private constructor makes Instance the only source. Each call to
        /// CreateSessionServiceCaller builds a new definition around its own SessionData.
        /// </summary>
        private static SessionRepository _instance;

        /// <summary>
        /// Gets the instance.
        /// </summary>
        public static SessionRepository Instance => _instance ?? (_instance = new SessionRepository());


        /// <summary>
        /// Prevents a default instance of the <see cref="SessionRepository"/> class from being created.
        /// </summary>
        private SessionRepository() { }


        /// <summary>
        /// Gets the service caller for <see cref="SessionService.CreateSession(SessionData)"/>.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>The <see cref="IServiceCaller{T}"/>.</returns>
        public IServiceCaller<HiXObjectReference> CreateSessionServiceCaller(SessionData data) =>
            Factory.CreateServiceCaller(new CreateSessionServiceCallDefinition(data));
    }
}
