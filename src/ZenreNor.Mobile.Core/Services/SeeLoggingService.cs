/*
 * Sends usage logging for a collection, an object or a page to the matching service caller of the
 * logging repository. Each method returns the caller's execution task without awaiting it, so
 * failures surface to whoever awaits the result.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.SeeLogging;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Core.Services
{
    internal sealed class SeeLoggingService : ISeeLoggingService
    {
        /// <summary>
        /// Resolved through the service locator on every access rather than held in a field.
        /// </summary>
        private ISeeLoggingRepository SeeLoggingRepository => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<ISeeLoggingRepository>();

        public Task LogCollectionAsync(IActionExecutingContext actionExecutingContext, HiXCollectionReference collectionId)
        {
            return SeeLoggingRepository.LogCollectionServiceCaller(actionExecutingContext, collectionId).ExecuteAsync();
        }

        public Task LogObjectAsync(IActionExecutingContext actionExecutingContext, HiXObjectReference objectId)
        {
            return SeeLoggingRepository.LogObjectServiceCaller(actionExecutingContext, objectId).ExecuteAsync();
        }

        public Task LogPageAsync(IActionExecutingContext actionExecutingContext)
        {
            return SeeLoggingRepository.LogPageServiceCaller(actionExecutingContext).ExecuteAsync();
        }
    }
}
