/*
 * Declares an asynchronous initialization step that receives an IViewAccessor and returns a task
 * for the caller to await.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Client.Cache;
using ZenreNor.PlatformServices.Shared.Security;

namespace ZenreNor.Mobile.Core.Data
{
    internal interface ISupportsViewInitialization
    {
        Task InitializeAsync(IViewAccessor viewAccessor);
    }
}
