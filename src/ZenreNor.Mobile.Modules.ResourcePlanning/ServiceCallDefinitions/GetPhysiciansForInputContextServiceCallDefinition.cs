/*
 * Describes a parameterless call that fetches the physicians for the current input context from
 * the master data service.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.ResourcePlanning.Constants;
using ZenreNor.PlatformServices.MasterData.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMasterDataServiceAsync), "GetPhysiciansForInputContextAsync")]
    public class GetPhysiciansForInputContextServiceCallDefinition : HasCollectionServiceCallDefinition<IMasterDataServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Patient;

        /// <summary>
        /// Same result class id as the specialism-based physician call, so both produce results of
        /// one class.
        /// </summary>
        protected override string ResultClassId { get; } = "CSZISLIB_ARTS";

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // No template is named, unlike the plan object calls, which first resolve a template
            // version.
            var options = CreateQueryOptions(context, null, Views.Physicians, ServiceDataOptions.Excluding_MDC);
            return GetService(context).GetPhysiciansForInputContextAsync(options);
        }
    }
}
