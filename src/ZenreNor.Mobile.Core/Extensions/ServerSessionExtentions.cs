using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Extensions
{
    /// <summary>
    /// Provides extension methods for <see cref="IServerSessionService" /> in order to make it easier to request the contexts of the server sessions.
    /// </summary>
    public static class ServerSessionExtentions
    {
        #region Public methods

        /// <summary>
        /// Tries to get the context of the requested user. Returns whether this succeeded.
        /// </summary>
        /// <param name="serverSessionService">The <see cref="IServerSessionService" /> to request the context from.</param>
        /// <param name="userUri">The URI of the user to request the context from.</param>
        /// <param name="context">out parameter the context of the requested user. Will be null if failed.</param>
        public static bool TryGetContext(this IServerSessionService serverSessionService, string userUri,
                                         out IServerContext context)
        {
            // get the matching context, will be null if not found
            var foundContext = serverSessionService.Sessions.FirstOrDefault(e => e.UserUri == userUri);

            // When several sessions share one user URI, the first match wins.
            if (foundContext != null)
            {
                context = foundContext.Context;
                return true;
            }

            // not found, make context null
            context = null;
            return false;
        }

        /// <summary>
        /// Tries to get a context implementing <see cref="IHasContext"/> of the requested user. Returns whether this succeeded.
        /// </summary>
        /// <param name="serverSessionService">The <see cref="IServerSessionService" /> to request the context from.</param>
        /// <param name="userUri">The URI of the user to request the context from.</param>
        /// <param name="context">out parameter the context of the requested user. Will be null if failed.</param>
        public static bool TryGetHasContext(this IServerSessionService serverSessionService, string userUri,
                                         out IHasContext context)
        {
            // The method returns true only when a context exists for the user and it also
            // implements IHasContext; both failures give the same false with a null out value.
            if (serverSessionService.TryGetContext(userUri, out var serverContext))
            {
                if (serverContext is IHasContext hasContext)
                {
                    context = hasContext;
                    return true;
                }
            }

            // not found, make context null
            context = null;
            return false;
        }

        /// <summary>
        /// Returns all the contexts of the server sessions.
        /// </summary>
        /// <param name="serverSessionService">The <see cref="IServerSessionService" /> to request the context from.</param>
        public static IEnumerable<IServerContext> GetContexts(this IServerSessionService serverSessionService)
        {
            // This is evaluated lazily, so the sessions are read again each time the result is
            // enumerated.
            return serverSessionService.Sessions.Select(e => e.Context);
        }

        /// <summary>
        /// Returns all the <see cref="IHasContext"/> of the server sessions.
        /// </summary>
        /// <param name="serverSessionService">The <see cref="IServerSessionService" /> to request the context from.</param>
        public static IEnumerable<IHasContext> GetHasContexts(this IServerSessionService serverSessionService)
        {
            // Contexts that do not implement IHasContext are skipped rather than causing a cast
            // failure.
            return serverSessionService.GetContexts().Where(context => context is IHasContext).Cast<IHasContext>();
        }
        #endregion
    }
}
