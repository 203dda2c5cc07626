using System;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Services
{
    /// <summary>
    /// Sessions starts as an empty list, never null.
    /// </summary>
    internal class ServerSessionService : IServerSessionService
    {
        public ServerSessionService()
        {
            RegisterSessions(new ServerSession[0]);
        }

        /// <summary>
        /// Contains all the registered sessions
        /// </summary>
        public IEnumerable<ServerSession> Sessions { get; private set; }

        /// <summary>
        /// Stores the given list of envorinments into the application (this replaces there previous environments)
        /// </summary>
        /// <param name="environments">List of environments to replace with</param>
        public void RegisterSessions(IEnumerable<ServerSession> environments)
        {
            if (environments == null)
            {
                // Empty input is allowed and clears all sessions.
                throw new ArgumentException("Environments cannot be null");
            }
            // Copies the input so later changes to the caller's sequence do not change Sessions.
            Sessions = environments.ToList();
        }
    }
}
