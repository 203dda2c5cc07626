using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.ServiceCallDefinitions;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Security;

namespace ZenreNor.Mobile.Core.SeeLogging
{
    /// <summary>
    /// Provides the service callers that write the audit (see) log of the current patient. The action that was executed gives the
    /// logged code and request information; a collection without an action has no caller, an object or page is logged without them.
    /// </summary>
    internal sealed class SeeLoggingRepository : Repository, ISeeLoggingRepository
    {
        public IServiceCaller<SeeLogResult> LogCollectionServiceCaller(IActionExecutingContext actionExecutingContext, HiXCollectionReference collectionId)
        {
            var action = actionExecutingContext?.Action;
            return action == null ? null : Factory.CreateServiceCaller(new SeeLogCollectionServiceCallDefinition(action.Uri, collectionId, CreateRequestInformation(action)));
        }

        public IServiceCaller<SeeLogResult> LogObjectServiceCaller(IActionExecutingContext actionExecutingContext, HiXObjectReference objectId)
        {
            var action = actionExecutingContext?.Action;
            return Factory.CreateServiceCaller(new SeeLogObjectServiceCallDefinition(action?.Uri, objectId, action == null ? null : CreateRequestInformation(action)));
        }

        public IServiceCaller<SeeLogResult> LogPageServiceCaller(IActionExecutingContext actionExecutingContext)
        {
            // A page is logged as an object log without an object.
            return LogObjectServiceCaller(actionExecutingContext, null);
        }

        private static AuditRequestInformation CreateRequestInformation(MacAction action)
        {
            return new AuditRequestInformation
            {
                ModuleName = action.ModuleId,
                RequestUrl = action.Uri
            };
        }
    }
}
