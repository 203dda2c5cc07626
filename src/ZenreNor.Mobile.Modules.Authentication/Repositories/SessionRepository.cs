using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Authentication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Authentication.ServiceCallDefinitions;

namespace ZenreNor.Mobile.Modules.Authentication.Repositories
{
    /// <summary>
    /// Repository implementation for Remove session
    /// </summary>
    /// <seealso cref="Repository"/>
    /// <seealso cref="ISessionRepository"/>
    public class SessionRepository : Repository, ISessionRepository
    {
        /// <summary>
        /// Gets a <see cref="IServiceCaller"/> that exposes if needed to remove <see cref="IEnvironment"/> and session.
        /// </summary>
        /// <returns>An <see cref="IServiceCaller{TResult}"/> that retrieves if need to remove <see cref="IEnvironment"/> and session.</returns>
        IServiceCaller<bool> ISessionRepository.CanRemoveSessionServiceCaller()
        {
            // The call returns a plain bool, so no converter is needed; it is online-only, so the
            // answer needs a reachable server.
            return new ServiceCaller<bool>(new OnlineServiceCall<bool>(new CanRemoveSessionServiceCallDefinition()));
        }
    }
}
