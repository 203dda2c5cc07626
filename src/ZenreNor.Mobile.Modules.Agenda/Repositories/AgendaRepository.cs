/*
 * Builds service callers that fetch agenda lists, one for the current user's agendas and one for
 * the appointment-history agendas. Each method creates a new call definition and hands it to the
 * inherited Factory, which returns a caller typed as a collection of IAgenda, with AgendaObject as
 * the second type argument.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions;

namespace ZenreNor.Mobile.Modules.Agenda.Repositories
{
    /// <summary>
    /// Default implmentation of the IAgendaRepository interface.
    /// </summary>
    public class AgendaRepository : Repository, IAgendaRepository
    {
        /// <inheritdoc />
        public IServiceCaller<IEnumerable<IAgenda>> MyAgendasServiceCaller()
        {
            GetMyAgendasServiceCallDefinition serviceCallDefinition = new GetMyAgendasServiceCallDefinition();
            // A fresh definition is created on every call, so two callers obtained from this
            // method never share a definition instance.
            return Factory.CreateCollectionServiceCaller<IAgenda, AgendaObject>(serviceCallDefinition);
        }

        /// <inheritdoc />
        public IServiceCaller<IEnumerable<IAgenda>> MyAppointmentHistoryAgendas()
        {
            GetMyAppointmentHistoryAgendas serviceCallDefinition = new GetMyAppointmentHistoryAgendas();
            // Follows the same pattern as MyAgendasServiceCaller. Only the definition type
            // differs, so both callers yield the same element types.
            return Factory.CreateCollectionServiceCaller<IAgenda, AgendaObject>(serviceCallDefinition);
        }
    }
}
