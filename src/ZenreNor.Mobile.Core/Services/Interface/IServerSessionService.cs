/*
 * Takes ServerSession values through RegisterSessions and exposes a ServerSession sequence as
 * Sessions.
 */
using ZenreNor.Mobile.Core.Models;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface IServerSessionService
    {
        void RegisterSessions(IEnumerable<ServerSession> sessions);

        IEnumerable<ServerSession> Sessions { get; }
    }
}
