/*
 * Fetches the non-client activity blueprints that the current user can plan on a given date,
 * optionally limited to one agenda. The agenda constructor chains to the date-only constructor and
 * then records the agenda id. A definition built from a date alone therefore sends the field's
 * default value as the agenda. The call uses a data template and a view from the module constants,
 * and the template name must match the RequiresHasDataTemplate attribute.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.ResourcePlanning.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using Constants = ZenreNor.Mobile.Modules.Agenda.Constants;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions.HomecareNonClientActivities
{
    /// <summary>
    /// Service call definition which will perform a call to PlatformServices to GetMyAvailableNonClientActivityBlueprintsToPlanAsync.
    /// </summary>
    [RequiresHasOperation(typeof(IResourcePlanningServiceAsync), nameof(IResourcePlanningServiceAsync.GetMyAvailableNonClientActivityBlueprintsToPlanAsync))]
    [RequiresHasDataTemplate("NonClientActivityBlueprintTemplate")]
    internal class GetNonClientActivityBlueprintsServiceCallDefinition : HasCollectionServiceCallDefinition<IResourcePlanningServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Set by both constructors and sent unchanged as the planning date.
        /// </summary>
        private readonly DateTime _date;
        /// <summary>
        /// Assigned only by the agenda constructor. Otherwise it keeps its default value when it is
        /// passed to the service.
        /// </summary>
        private readonly HiXObjectReference _agendaId;

        /// <summary>
        /// Instantiates a new Service Call Definition.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="agenda">The agenda.</param>
        public GetNonClientActivityBlueprintsServiceCallDefinition(DateTime date, IAgenda agenda) : this(date)
        {
            // Runs after the chained constructor has stored the date. The agenda must be non-null
            // because its ObjectId is read directly.
            _agendaId = agenda.ObjectId;
        }

        /// <summary>
        /// Instantiates a new Service Call Definition.
        /// </summary>
        /// <param name="date">The date.</param>
        public GetNonClientActivityBlueprintsServiceCallDefinition(DateTime date)
        {
            // This is the only assignment of the date, which the agenda constructor also reaches
            // through this(date).
            _date = date;
        }
        
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.AllowCallInOfflineMode;

        /// <inheritdoc />
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The template string must stay identical to the one in the RequiresHasDataTemplate
            // attribute on the class.
            ServiceQueryOptions queryOptions = CreateQueryOptions(context, 
                "NonClientActivityBlueprintTemplate",
                Constants.Views.NonClientActivityBlueprints);
            // The service task is returned directly without await, so any fault surfaces to
            // whoever awaits the returned task.
            return GetService(context).GetMyAvailableNonClientActivityBlueprintsToPlanAsync(_date, _agendaId, queryOptions);
        }
    }
}
