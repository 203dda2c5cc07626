/*
 * Describes the service call that returns program resource maps for a specialism on a date, typed
 * RP_PROGRAMRESMAP. The specialism reference and the date are captured once in the constructor.
 * They are passed unchanged to GetProgramResourceMapsForSpecialismAndDateAsync, along with
 * read-only query options.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.ResourcePlanning.Constants;
using ZenreNor.PlatformServices.ResourcePlanning.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IResourcePlanningServiceAsync), nameof(IResourcePlanningServiceAsync.GetProgramResourceMapsForSpecialismAndDateAsync))]
    [RequiresHasDataTemplate("ProgramResourceMapTemplate")]
    public class GetProgramResourceMapsForSpecialismAndDateServiceCallDefinition : HasCollectionServiceCallDefinition<IResourcePlanningServiceAsync>
    {
        private readonly HiXObjectReference _specialismId;
        private readonly DateTime _date;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClientActionHelperLevel1;

        protected override string ResultClassId { get; } = "RP_PROGRAMRESMAP";

        public GetProgramResourceMapsForSpecialismAndDateServiceCallDefinition(HiXObjectReference specialismId, DateTime date)
        {
            // A null specialism throws ArgumentNullException here, before any service is reached.
            _specialismId = specialismId ?? throw new ArgumentNullException(nameof(specialismId));
            _date = date;
        }

        protected override System.Threading.Tasks.Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The options name the same fixed template and view as the physician variant, so both
            // resource-map queries request the same template and view.
            var options = CreateQueryOptions(context, "ProgramResourceMapTemplate", Views.ProgramResourceMap, ServiceDataOptions.ReadOnly);

            return GetService(context).GetProgramResourceMapsForSpecialismAndDateAsync(_specialismId, _date, options);
        }
    }
}
