/*
 * Adds a homecare non-client activity through AddNonClientActivityAsync, which takes no schedule
 * group and no agenda. The base class stores the activity passed to the constructor and seals the
 * context-only ExecuteCallAsync, so every execution is routed into the override here with that
 * stored activity. The base also sets the level to AllowCallInOfflineMode, and the class carries
 * the IPerformLiveCallDuringOfflineMode marker. The type is marked obsolete in favour of the
 * schedule-group variant, which sends the same fields plus ScheduleGroupId.
 */
using System;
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
    /// Adds a non client activity without specifying an agenda or a schedule group.
    /// </summary>
    [RequiresHasOperation(typeof(IResourcePlanningServiceAsync), "AddNonClientActivityAsync")]
    [Obsolete("Use AddHomecareNonClientActivityWithoutAgendaServiceCallDefinition instead")]
    internal sealed class AddHomecareNonClientActivityWithoutAgendaOldServiceCallDefinition : AddHomecareNonClientActivityWithoutAgendaBaseServiceCallDefinition, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Instantiates a new service call definition.
        /// </summary>
        /// <param name="nonClientActivity">The non client activity which needs to be added.</param>
        public AddHomecareNonClientActivityWithoutAgendaOldServiceCallDefinition(AddHomecareNonClientActivity nonClientActivity) : base(nonClientActivity)
        {
        }

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context, AddHomecareNonClientActivity nonClientActivity)
        {
            // The view options come from the call context and are passed as the last service
            // argument. The returned object is shaped by those options.
            ServiceViewOptions viewOptions = CreateViewOptions(context);
            // Any ScheduleGroupId set on the activity is ignored here. Only five fields are sent,
            // in this order: blueprint, contract, start, end and memo.
            return await GetService(context).AddNonClientActivityAsync(
                nonClientActivity.ProgramBlueprintId,
                nonClientActivity.ContractId,
                nonClientActivity.StartDateTime,
                nonClientActivity.EndDateTime,
                nonClientActivity.Memo,
                viewOptions);
        }
    }
}
