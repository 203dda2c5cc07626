/*
 * Describes the service call that fetches plan objects with no program for a specialism on a date.
 * The attributes name the service operation and the data template the call needs. ResultClassId
 * RP_PLANOBJECT matches the PlanObject model. ExecuteCallAsync builds read-only query options and
 * then calls the resource-planning service with the stored specialism and date.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.ResourcePlanning.Constants;
using ZenreNor.PlatformServices.ResourcePlanning.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IResourcePlanningServiceAsync), nameof(IResourcePlanningServiceAsync.GetPlanObjectsWithoutProgramForSpecialismAndDateAsync))]
    [RequiresHasDataTemplate("PlanObjectTemplate")]
    public class GetPlanObjectsWithoutProgramForSpecialismAndDateServiceCallDefinition : HasCollectionServiceCallDefinition<IResourcePlanningServiceAsync>
    {
        private readonly HiXObjectReference _specialismId;
        private readonly DateTime _date;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClientActionHelperLevel1;

        protected override string ResultClassId { get; } = "RP_PLANOBJECT";

        public GetPlanObjectsWithoutProgramForSpecialismAndDateServiceCallDefinition(HiXObjectReference specialismId, DateTime date)
        {
            // A null specialism is rejected when the definition is built, not when it runs.
            _specialismId = specialismId ?? throw new ArgumentNullException(nameof(specialismId));
            _date = date;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The template name is resolved from the versioned PlanObject template list first,
            // because the query options need it; PlanObject exposes the same list as AllTemplates.
            var templateName = await VersionChecker.DataTemplateVersionerAsync(DataTemplates.PlanObjectTemplatesVersioning);
            var options = CreateQueryOptions(context, templateName, Views.PlanObjects, ServiceDataOptions.ReadOnly);

            return await GetService(context).GetPlanObjectsWithoutProgramForSpecialismAndDateAsync(_specialismId, _date, options);
        }
    }
}
