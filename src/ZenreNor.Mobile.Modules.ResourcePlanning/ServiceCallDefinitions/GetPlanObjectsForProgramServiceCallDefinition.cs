/*
 * Describes a call that fetches the plan objects belonging to one program. Before each request it
 * asks the version checker for the plan object template version and passes that value as the
 * template in the query options. It then sends the program reference with those options to the
 * resource planning service.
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
    [RequiresHasOperation(typeof(IResourcePlanningServiceAsync), nameof(IResourcePlanningServiceAsync.GetPlanObjectsForProgramAsync))]
    [RequiresHasDataTemplate("PlanObjectTemplate")]
    public class GetPlanObjectsForProgramServiceCallDefinition : HasCollectionServiceCallDefinition<IResourcePlanningServiceAsync>
    {
        private readonly HiXObjectReference _programId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClientActionHelperLevel1;

        protected override string ResultClassId { get; } = "RP_PLANOBJECT";

        public GetPlanObjectsForProgramServiceCallDefinition(HiXObjectReference programId) => 
            _programId = programId ?? throw new ArgumentNullException(nameof(programId));

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // If VersionChecker is not a HasVersionChecker, this cast throws InvalidCastException
            // before any service call is made.
            var templateVersion = await ((HasVersionChecker)VersionChecker).DataTemplateVersionerAsync(DataTemplates.PlanObjectTemplatesVersioning);
            // The resolved version goes in the template argument, where other definitions pass a
            // template name or null.
            var options = CreateQueryOptions(context, templateVersion, Views.PlanObjects, ServiceDataOptions.Excluding_MDC);
            // The call is awaited rather than returned directly because the method became async
            // for the version lookup.
            return await GetService(context).GetPlanObjectsForProgramAsync(_programId, options);
        }
    }
}
