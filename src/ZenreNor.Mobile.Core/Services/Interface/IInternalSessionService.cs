/*
 * Internal contract that deprecates all active sessions and reports the outcome as a boolean.
 */
using ZenreNor.Mobile.Core.Models;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    internal interface IInternalSessionService
    {
        Task<bool> DeprecateAllActiveSessionsAsync();
    }
}
