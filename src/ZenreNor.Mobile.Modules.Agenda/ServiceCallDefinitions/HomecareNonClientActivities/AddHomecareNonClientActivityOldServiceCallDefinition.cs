/*
 * Adds a homecare non-client activity through the resource planning service's
 * AddNonClientActivityWithAgendaAsync operation. The constructor hands the activity and agenda to
 * the base class. The ExecuteCallAsync override receives the activity and an agenda reference,
 * builds view options from the call context, and forwards the activity's fields one by one.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Publics.Classes;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions.HomecareNonClientActivities.Base;
using ZenreNor.PlatformServices.ResourcePlanning.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions.HomecareNonClientActivities
{
    [RequiresHasOperation(typeof(IResourcePlanningServiceAsync), nameof(IResourcePlanningServiceAsync.AddNonClientActivityWithAgendaAsync))]
    [Obsolete("Use AddHomecareNonClientActivityServiceCallDefinition instead")]
    internal sealed class AddHomecareNonClientActivityOldServiceCallDefinition : AddHomecareNonClientActivityBaseServiceCallDefinition
    {
        public AddHomecareNonClientActivityOldServiceCallDefinition(AddHomecareNonClientActivity nonClientActivity, IAgenda agenda) :
            base(nonClientActivity, agenda)
        {
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context, AddHomecareNonClientActivity nonClientActivity, HiXObjectReference agendaId)
        {
            // The view options come from the call context and go in as the last argument of the
            // service call.
            var viewOptions = CreateViewOptions(context);

            // The arguments follow the operation's order: blueprint, contract, start, end, memo,
            // agenda reference, view options. The awaited exchange object is returned unchanged.
            return await GetService(context).AddNonClientActivityWithAgendaAsync(nonClientActivity.ProgramBlueprintId, nonClientActivity.ContractId, nonClientActivity.StartDateTime, nonClientActivity.EndDateTime, nonClientActivity.Memo, agendaId, viewOptions);
        }
    }
}
