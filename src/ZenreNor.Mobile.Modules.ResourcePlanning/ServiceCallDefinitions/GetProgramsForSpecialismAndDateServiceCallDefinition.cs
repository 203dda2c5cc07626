/*
 * Describes the service call that returns RP_PROGRAM objects for a specialism on a date.
 * ProgramRepository builds it with a specialism's ObjectId and also asks the VersionChecker about
 * this type to report whether the call is supported. The stored reference and date go to
 * GetProgramsForSpecialismAndDateAsync with read-only query options.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.ResourcePlanning.Constants;
using ZenreNor.PlatformServices.ResourcePlanning.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IResourcePlanningServiceAsync), nameof(IResourcePlanningServiceAsync.GetProgramsForSpecialismAndDateAsync))]
    public class GetProgramsForSpecialismAndDateServiceCallDefinition : HasCollectionServiceCallDefinition<IResourcePlanningServiceAsync>
    {
        private readonly HiXObjectReference _physicianId;
        private readonly DateTime _date;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClientActionHelperLevel1;

        protected override string ResultClassId { get; } = "RP_PROGRAM";

        public GetProgramsForSpecialismAndDateServiceCallDefinition(HiXObjectReference physicianId, DateTime date)
        {
            // The reference passed in, which ProgramRepository takes from a specialism, must not
            // be null.
            _physicianId = physicianId ?? throw new ArgumentNullException(nameof(physicianId));
            _date = date;
        }

        internal GetProgramsForSpecialismAndDateServiceCallDefinition()
        {
        }

        protected override System.Threading.Tasks.Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // No template is named and the Programs view is used, the same options as in the
            // physician variant.
            var options = CreateQueryOptions(context, null, Views.Programs, ServiceDataOptions.ReadOnly);

            return GetService(context).GetProgramsForSpecialismAndDateAsync(_physicianId, _date, options);
        }
    }
}
