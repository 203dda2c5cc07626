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
    /// <summary>
    /// Adds a non client activity to a specified agenda, with its schedule group.
    /// </summary>
    [RequiresHasOperation(typeof(IResourcePlanningServiceAsync), nameof(IResourcePlanningServiceAsync.AddNonClientActivityWithAgendaAndScheduleGroupAsync))]
    internal sealed class AddHomecareNonClientActivityServiceCallDefinition : AddHomecareNonClientActivityBaseServiceCallDefinition
    {
        /// <summary>
        /// Instantiates a new service call definition.
        /// </summary>
        /// <param name="nonClientActivity">The non client activity which needs to be added.</param>
        /// <param name="agenda">The agenda where this non client activity needs to be added.</param>
        public AddHomecareNonClientActivityServiceCallDefinition(AddHomecareNonClientActivity nonClientActivity, IAgenda agenda) :
            base(nonClientActivity, agenda)
        {
        }

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context, AddHomecareNonClientActivity nonClientActivity, HiXObjectReference agendaId)
        {
            var viewOptions = CreateViewOptions(context);

            return await GetService(context).AddNonClientActivityWithAgendaAndScheduleGroupAsync(
                nonClientActivity.ProgramBlueprintId,
                nonClientActivity.ContractId,
                nonClientActivity.ScheduleGroupId,
                nonClientActivity.StartDateTime,
                nonClientActivity.EndDateTime,
                nonClientActivity.Memo,
                agendaId,
                viewOptions);
        }
    }
}
