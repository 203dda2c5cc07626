/*
 * Logs, asynchronously and against an IActionExecutingContext, either a page, a HiX object
 * reference or a HiX collection reference, with one method for each.
 */
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface ISeeLoggingService
    {
        Task LogCollectionAsync(IActionExecutingContext actionExecutingContext, HiXCollectionReference collectionId);

        Task LogObjectAsync(IActionExecutingContext actionExecutingContext, HiXObjectReference objectId);

        Task LogPageAsync(IActionExecutingContext actionExecutingContext);
    }
}
