using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <summary>
    /// Service call for getting the next date which has consultation slots.
    /// </summary>
    public class GetNextDateWithAppointmentsServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, DateTime>, IPerformLiveCallDuringOfflineMode
    {
        private readonly string _agendaId;
        private readonly DateTime _fromDate;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SyncService;

        /// <inheritdoc />
        protected override string ResultClassId { get; }

        /// <summary>
        /// Creates a new instance of <see cref="GetNextDateWithAppointmentsServiceCallDefinition"/>
        /// </summary>
        /// <param name="agendaId">The ID of the agenda.</param>
        /// <param name="fromDate">The current date.</param>
        public GetNextDateWithAppointmentsServiceCallDefinition(string agendaId, DateTime fromDate)
        {
            // A null id throws at construction. An empty string is accepted.
            _agendaId = agendaId ?? throw new ArgumentNullException(nameof(agendaId));

            // DateTime.MinValue is rejected, since it would mean no date was supplied.
            if (fromDate == default(DateTime))
            {
                throw new ArgumentException("Date cannot be default DateTime value", nameof(fromDate));
            }

            _fromDate = fromDate;
        }

        /// <inheritdoc />
        protected override async Task<DateTime> ExecuteCallAsync(ServiceCallContext context)
        {
            // The string id is wrapped with the Agenda class id, not SubAgenda. SearchArgument.ANY
            // is passed unchanged.
            return await GetService(context).GetNextDateWithConsulationSlotsForAgendaAsync(
                                new HiXObjectReference(ClassIds.Agenda, _agendaId), _fromDate, SearchArgument.ANY);
        }
    }
}
