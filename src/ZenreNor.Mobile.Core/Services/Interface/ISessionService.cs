/*
 * Async contract over cached Session objects: create, update or delete one, read active sessions
 * for the user or overall, test whether any exist, and delete the others bar one named username.
 */
using ZenreNor.Mobile.Core.Data.Cache;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    internal interface ISessionService
    {
        Task<Session> CreateSessionAsync();
        Task UpdateSessionAsync(Session session);
        Task<Session> GetActiveSessionForUserAsync();
        Task<IList<Session>> GetActiveSessionsForUserAsync();
        Task<IList<Session>> GetActiveSessionsAsync();
        Task<bool> HasActiveSessionsAsync();
        Task<bool> HasActiveSessionForUserAsync();
        Task<bool> DeleteAllOtherActiveSessionsAsync(string usernameToBeExcluded);
        Task DeleteSessionAsync(Session session);
    }
}
