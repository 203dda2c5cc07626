/*
 * Describes a call that asks the resource planning service for the user's physicians within one
 * specialism, for viewing programs. The specialism reference is fixed at construction and sent
 * with Physicians view options on each execution.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ResourcePlanning.Constants;
using ZenreNor.PlatformServices.ResourcePlanning.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IResourcePlanningServiceAsync), nameof(IResourcePlanningServiceAsync.GetMyPhysiciansWithSpecialismForViewingProgramsAsync))]
    internal class GetPhysiciansWithSpecialismForProgramWorkContextServiceCallDefinition : HasCollectionServiceCallDefinition<IResourcePlanningServiceAsync>
    {
        /// <summary>
        /// Never null, because the constructor rejects null with ArgumentNullException.
        /// </summary>
        private readonly HiXObjectReference _specialismId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClientActionHelperLevel1;

        /// <summary>
        /// Matches the input-context physician call, so both calls return results of the same
        /// class.
        /// </summary>
        protected override string ResultClassId => "CSZISLIB_ARTS";

        public GetPhysiciansWithSpecialismForProgramWorkContextServiceCallDefinition(HiXObjectReference specialismId) => 
            _specialismId = specialismId ?? throw new ArgumentNullException(nameof(specialismId));

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // No data template is named, so only the view and the MDC exclusion shape the request.
            var options = CreateQueryOptions(context, null, Views.Physicians, ServiceDataOptions.Excluding_MDC);
            return GetService(context).GetMyPhysiciansWithSpecialismForViewingProgramsAsync(_specialismId, options);
        }
    }
}
