/*
 * Describes the service call that returns RP_PROGRAM objects for a physician on a date. It
 * requires only the service operation and has no data template attribute. It passes the stored
 * physician and date to the service with read-only query options.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.ResourcePlanning.Constants;
using ZenreNor.PlatformServices.ResourcePlanning.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IResourcePlanningServiceAsync), nameof(IResourcePlanningServiceAsync.GetProgramsForPhysicianAndDateAsync))]
    public class GetProgramsForPhysicianAndDateServiceCallDefinition : HasCollectionServiceCallDefinition<IResourcePlanningServiceAsync>
    {
        private readonly HiXObjectReference _physicianId;
        private readonly DateTime _date;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClientActionHelperLevel1;

        protected override string ResultClassId { get; } = "RP_PROGRAM";

        public GetProgramsForPhysicianAndDateServiceCallDefinition(HiXObjectReference physicianId, DateTime date)
        {
            // A null physician reference is refused at construction.
            _physicianId = physicianId ?? throw new ArgumentNullException(nameof(physicianId));
            _date = date;
        }

        protected override System.Threading.Tasks.Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The template argument is null, in line with the absence of a RequiresHasDataTemplate
            // attribute on this class.
            var options = CreateQueryOptions(context, null, Views.Programs, ServiceDataOptions.ReadOnly);

            return GetService(context).GetProgramsForPhysicianAndDateAsync(_physicianId, _date, options);
        }
    }
}
