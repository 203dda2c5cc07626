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
    /// Service call for getting the previuos date wich consultation slots
    /// </summary>
    public class GetPreviousDateWithConsulationSlotsServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, DateTime>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// The id is kept as a string and wrapped as a SubAgenda reference per call.
        /// </summary>
        private readonly string _subAgendaId;
        private readonly DateTime _currentDate;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SyncService;

        /// <inheritdoc />
        protected override string ResultClassId { get; }

        /// <summary>
        /// Creates a new instance of <see cref="GetPreviousDateWithConsulationSlotsServiceCallDefinition"/>
        /// </summary>
        /// <param name="subAgendaId">The ID of the agenda.</param>
        /// <param name="currentDate">The current date.</param>
        public GetPreviousDateWithConsulationSlotsServiceCallDefinition(string subAgendaId, DateTime currentDate)
        {
            // A null id throws immediately. An empty string is accepted.
            _subAgendaId = subAgendaId ?? throw new ArgumentNullException(nameof(subAgendaId));

            // DateTime.MinValue is rejected. Subtracting a day from it in the fallback would throw
            // ArgumentOutOfRangeException.
            if (currentDate == default(DateTime))
            {
                throw new ArgumentException("Date cannot be default DateTime value", nameof(currentDate));
            }

            _currentDate = currentDate;
        }

        /// <inheritdoc />
        protected override async Task<DateTime> ExecuteCallAsync(ServiceCallContext context)
        {
            // Servers without this operation get a local fallback instead of a failing call.
            if (!await VersionChecker.ServiceOperationsExistsAsync(nameof(IAgendaServiceAsync.GetPreviousDateWithConsulationSlotsAsync)))
            {
                // The fallback is the previous day with the time part kept, so 10:00 on day D
                // gives 10:00 on D−1. It is not checked for slots.
                return _currentDate.AddDays(-1);
            }

            // The same flags as the next-date call are passed: true, false.
            return await GetService(context).GetPreviousDateWithConsulationSlotsAsync(
                                new HiXObjectReference(ClassIds.Subagenda, _subAgendaId), _currentDate, true, false);
        }
    }
}
