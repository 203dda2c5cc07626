/*
 * Adds a homecare non-client activity through AddNonClientActivityWithScheduleGroupAsync, sending
 * the activity's schedule group but no agenda. The base class keeps the activity from the
 * constructor and seals the context-only ExecuteCallAsync so that it forwards here. The base also
 * sets AllowCallInOfflineMode, and the class is marked with IPerformLiveCallDuringOfflineMode. The
 * operation named in the RequiresHasOperation attribute must match the method called below.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Publics.Classes;
using ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions.HomecareNonClientActivities.Base;
using ZenreNor.PlatformServices.ResourcePlanning.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions.HomecareNonClientActivities
{
    /// <summary>
    /// Adds a non client activity without specifying an agenda.
    /// </summary>
    [RequiresHasOperation(typeof(IResourcePlanningServiceAsync), "AddNonClientActivityWithScheduleGroupAsync")]
    internal sealed class AddHomecareNonClientActivityWithoutAgendaServiceCallDefinition : AddHomecareNonClientActivityWithoutAgendaBaseServiceCallDefinition, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Instantiates a new service call definition.
        /// </summary>
        /// <param name="nonClientActivity">The non client activity which needs to be added.</param>
        public AddHomecareNonClientActivityWithoutAgendaServiceCallDefinition(AddHomecareNonClientActivity nonClientActivity) : base(nonClientActivity)
        {
        }

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context, AddHomecareNonClientActivity nonClientActivity)
        {
            // The view options are built from the context and passed as the final argument, which
            // controls the shape of the returned object.
            ServiceViewOptions viewOptions = CreateViewOptions(context);
            // ScheduleGroupId sits between ContractId and StartDateTime. This is the only
            // difference from the obsolete variant, which omits it.
            return await GetService(context).AddNonClientActivityWithScheduleGroupAsync(
                nonClientActivity.ProgramBlueprintId,
                nonClientActivity.ContractId,
                nonClientActivity.ScheduleGroupId,
                nonClientActivity.StartDateTime,
                nonClientActivity.EndDateTime,
                nonClientActivity.Memo,
                viewOptions);
        }
    }
}
