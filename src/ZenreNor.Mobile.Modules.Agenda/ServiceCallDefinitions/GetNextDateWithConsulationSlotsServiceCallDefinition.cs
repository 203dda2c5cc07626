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
    public class GetNextDateWithConsulationSlotsServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, DateTime>, IPerformLiveCallDuringOfflineMode
    {
        private readonly string _subAgendaId;
        private readonly DateTime _currentDate;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SyncService;

        /// <inheritdoc />
        protected override string ResultClassId { get; }

        /// <summary>
        /// Creates a new instance of <see cref="GetNextDateWithConsulationSlotsServiceCallDefinition"/>
        /// </summary>
        /// <param name="subAgendaId">The ID of the agenda.</param>
        /// <param name="currentDate">The current date.</param>
        public GetNextDateWithConsulationSlotsServiceCallDefinition(string subAgendaId, DateTime currentDate)
        {
            // A null id throws immediately. The id is wrapped as a SubAgenda reference only when
            // the call runs.
            _subAgendaId = subAgendaId ?? throw new ArgumentNullException(nameof(subAgendaId));

            // DateTime.MinValue is rejected. It would also make the fallback below compute from
            // year 1.
            if (currentDate == default(DateTime))
            {
                throw new ArgumentException("Date cannot be default DateTime value", nameof(currentDate));
            }

            _currentDate = currentDate;
        }

        /// <inheritdoc />
        protected override async Task<DateTime> ExecuteCallAsync(ServiceCallContext context)
        {
            // Older servers lack this operation, so its existence is checked first.
            if (!await VersionChecker.ServiceOperationsExistsAsync(nameof(IAgendaServiceAsync.GetNextDateWithConsulationSlotsAsync)))
            {
                // The fallback is simply the next day with the time part kept, so 10:00 on day D
                // gives 10:00 on D+1. That day is not checked for slots.
                return _currentDate.AddDays(1);
            }

            // The two booleans are passed as true and false. Their meaning is defined by the
            // service contract.
            return await GetService(context).GetNextDateWithConsulationSlotsAsync(
                                new HiXObjectReference(ClassIds.Subagenda, _subAgendaId), _currentDate, true, false);
        }
    }
}
