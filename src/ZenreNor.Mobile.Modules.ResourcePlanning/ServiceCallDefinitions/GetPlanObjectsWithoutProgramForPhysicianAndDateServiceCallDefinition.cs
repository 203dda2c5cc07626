/*
 * Describes a call that fetches the plan objects linked to no program for one physician on one
 * date. It follows the same steps as the program call: it resolves the plan object template
 * version, builds query options from it, and sends the physician, date and options to the resource
 * planning service.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.ResourcePlanning.Constants;
using ZenreNor.PlatformServices.ResourcePlanning.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IResourcePlanningServiceAsync), nameof(IResourcePlanningServiceAsync.GetPlanObjectsWithoutProgramForPhysicianAndDateAsync))]
    [RequiresHasDataTemplate("PlanObjectTemplate")]
    public class GetPlanObjectsWithoutProgramForPhysicianAndDateServiceCallDefinition : HasCollectionServiceCallDefinition<IResourcePlanningServiceAsync>
    {
        private readonly HiXObjectReference _physicianId;
        /// <summary>
        /// Stored as given; no truncation to the date part happens here, so any time component
        /// reaches the service.
        /// </summary>
        private readonly DateTime _date;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClientActionHelperLevel1;

        protected override string ResultClassId { get; } = "RP_PLANOBJECT";

        public GetPlanObjectsWithoutProgramForPhysicianAndDateServiceCallDefinition(HiXObjectReference physicianId, DateTime date)
        {
            // The physician is required; the date is a value type and needs no null check.
            _physicianId = physicianId ?? throw new ArgumentNullException(nameof(physicianId));
            _date = date;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // This version lookup is the same as in the program call, and both classes require
            // PlanObjectTemplate through their attributes.
            var templateVersion = await ((HasVersionChecker)VersionChecker).DataTemplateVersionerAsync(DataTemplates.PlanObjectTemplatesVersioning);
            var options = CreateQueryOptions(context, templateVersion, Views.PlanObjects, ServiceDataOptions.Excluding_MDC);
            return await GetService(context).GetPlanObjectsWithoutProgramForPhysicianAndDateAsync(_physicianId, _date, options);
        }
    }
}
