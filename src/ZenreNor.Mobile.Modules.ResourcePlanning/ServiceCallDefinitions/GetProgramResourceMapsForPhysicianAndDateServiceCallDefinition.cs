/*
 * Describes the service call that returns program resource maps for a physician on a date, tagged
 * RP_PROGRAMRESMAP. It stores the physician reference and the date at construction.
 * ExecuteCallAsync builds read-only query options and returns the service task directly without
 * awaiting it.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.ResourcePlanning.Constants;
using ZenreNor.PlatformServices.ResourcePlanning.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IResourcePlanningServiceAsync), nameof(IResourcePlanningServiceAsync.GetProgramResourceMapsForPhysicianAndDateAsync))]
    [RequiresHasDataTemplate("ProgramResourceMapTemplate")]
    public class GetProgramResourceMapsForPhysicianAndDateServiceCallDefinition : HasCollectionServiceCallDefinition<IResourcePlanningServiceAsync>
    {
        private readonly HiXObjectReference _physicianId;
        private readonly DateTime _date;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClientActionHelperLevel1;

        protected override string ResultClassId { get; } = "RP_PROGRAMRESMAP";

        public GetProgramResourceMapsForPhysicianAndDateServiceCallDefinition(HiXObjectReference physicianId, DateTime date)
        {
            // The physician reference must not be null; the date is a value type and is stored as
            // given.
            _physicianId = physicianId ?? throw new ArgumentNullException(nameof(physicianId));
            _date = date;
        }

        private GetProgramResourceMapsForPhysicianAndDateServiceCallDefinition()
        {
        }

        protected override System.Threading.Tasks.Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The template is named directly here, matching the RequiresHasDataTemplate attribute,
            // instead of being resolved from a versioned list as in the plan-object call.
            var options = CreateQueryOptions(context, "ProgramResourceMapTemplate", Views.ProgramResourceMap, ServiceDataOptions.ReadOnly);

            return GetService(context).GetProgramResourceMapsForPhysicianAndDateAsync(_physicianId, _date, options);
        }
    }
}
