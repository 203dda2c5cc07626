/*
 * Internal repository that builds service callers for logging a collection, a single object or a
 * page. Each caller is built within an action executing context and returns a SeeLogResult.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Security;

namespace ZenreNor.Mobile.Core.SeeLogging
{
    internal interface ISeeLoggingRepository : IRepository
    {
        IServiceCaller<SeeLogResult> LogCollectionServiceCaller(IActionExecutingContext actionExecutingContext, HiXCollectionReference collectionId);

        IServiceCaller<SeeLogResult> LogObjectServiceCaller(IActionExecutingContext actionExecutingContext, HiXObjectReference objectId);

        /// <summary>
        /// The page variant takes only the context, with no collection or object reference.
        /// </summary>
        IServiceCaller<SeeLogResult> LogPageServiceCaller(IActionExecutingContext actionExecutingContext);
    }
}
