/*
 * Calls GetMyAppointmentHistoryAgendasAsync with the fixed AgendaTemplate and MyAgendas view and
 * returns the resulting AGENDA_AGENDA collection. No other arguments and no sort options are
 * passed.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <summary>
    /// The operation and template named in these attributes are the ones ExecuteCallAsync uses, so
    /// renaming either means updating both places.
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), "GetMyAppointmentHistoryAgendasAsync")]
    [RequiresHasDataTemplate("AgendaTemplate")]
    internal class GetMyAppointmentHistoryAgendas : HasServiceCallDefinition<IAgendaServiceAsync, ExchangeCollection>
    {
        protected override string ResultClassId { get; } = "AGENDA_AGENDA";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClientActionHelperLevel1;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.ServiceCall;

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceQueryOptions options = CreateQueryOptions(context, DataTemplates.AgendaTemplate, Views.MyAgendas, ServiceDataOptions.ForceEmptyCollection);

            return GetService(context).GetMyAppointmentHistoryAgendasAsync(options);
        }
    }
}
