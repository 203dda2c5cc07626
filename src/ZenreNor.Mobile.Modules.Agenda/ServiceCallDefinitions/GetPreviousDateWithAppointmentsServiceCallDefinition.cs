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
    /// Service call for getting the previuos date wich has home care appointments.
    /// </summary>
    public class GetPreviousDateWithAppointmentsServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, DateTime>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Both fields are validated in the constructor, so they are never null or default when the
        /// call executes.
        /// </summary>
        private readonly string _agendaId;
        private readonly DateTime _fromDate;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SyncService;

        /// <inheritdoc />
        protected override string ResultClassId { get; }

        /// <summary>
        /// Creates a new instance of <see cref="GetPreviousDateWithAppointmentsServiceCallDefinition"/>
        /// </summary>
        /// <param name="agendaId">The ID of the agenda.</param>
        /// <param name="fromDate">The current date.</param>
        public GetPreviousDateWithAppointmentsServiceCallDefinition(string agendaId, DateTime fromDate)
        {
            // A null id throws at construction. An empty string is accepted.
            _agendaId = agendaId ?? throw new ArgumentNullException(nameof(agendaId));

            // DateTime.MinValue is rejected as an unset date.
            if (fromDate == default(DateTime))
            {
                throw new ArgumentException("Date cannot be default DateTime value", nameof(fromDate));
            }

            _fromDate = fromDate;
        }

        /// <inheritdoc />
        protected override async Task<DateTime> ExecuteCallAsync(ServiceCallContext context)
        {
            // This mirrors the next-date call, using the Agenda class id and SearchArgument.ANY,
            // but searches backward from _fromDate.
            return await GetService(context).GetPreviousDateWithConsulationSlotsForAgendaAsync(
                                new HiXObjectReference(ClassIds.Agenda, _agendaId), _fromDate, SearchArgument.ANY);
        }
    }
}
