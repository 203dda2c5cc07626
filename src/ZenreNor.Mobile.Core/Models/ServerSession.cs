using System;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Models
{
    /// <summary>
    /// Contains information about which user has access to a specific environment.
    /// </summary>
    public abstract class ServerSession
    {
        /// <summary>
        /// Gets an <see cref="IServerContext"/> that contains information about this server instance (ident, version, enrollment, etc).
        /// </summary>
        public abstract IServerContext Context { get; }

        /// <summary>
        /// Base for sessions. Every session has a non-empty user URI.
        /// </summary>
        public ServerSession(string userUri)
        {
            // Whitespace is accepted; only null and "" are rejected.
            if (string.IsNullOrEmpty(userUri))
                throw new ArgumentException($"{nameof(ServerSession)} needs an {nameof(userUri)}", nameof(userUri));

            UserUri = userUri;
        }

        /// <summary>
        /// Gets the userUri linked with this session.
        /// </summary>
        public string UserUri { get; private set; }
    }
}
