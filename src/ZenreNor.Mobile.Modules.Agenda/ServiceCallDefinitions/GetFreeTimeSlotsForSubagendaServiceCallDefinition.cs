/*
 * Searches the agenda service for free time slots across one or more subagendas, for a given
 * appointment code and location, starting at a chosen date. The constructor turns the subagendas
 * into a collection reference and the code and location into object references, all tolerating
 * null, and keeps the start date. ExecuteCallAsync builds query options with the TimeSlotTemplate
 * data template and the TimeSlot view. It then asks for slots between the start date and that date
 * plus _daysToSearch days.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <inheritdoc />
    /// <summary>
    /// De <see cref="T:ZenreNor.Mobile.Core.Data.IClientActionDefinition" /> die de ophaling van vrije tijdsloten
    /// voor een bepaalde <see href="Subagenda" /> verzorgt via de server.
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.GetFreeTimeSlotsForSubagendaAsync))]
    [RequiresHasDataTemplate("TimeSlotTemplate")]
    public class
        GetFreeTimeSlotsForSubagendaServiceCallDefinition : HasServiceCallDefinition
            <IAgendaServiceAsync, ExchangeCollection>
    {
        /// <summary>
        /// This is built from a sequence of subagendas, so one search can cover several of them. It
        /// is null when the sequence was null.
        /// </summary>
        private readonly HiXCollectionReference _subagendaIds;
        private readonly HiXObjectReference _appointmentCodeId;
        private readonly HiXObjectReference _locationId;
        private readonly DateTime _searchDate;

        /// <summary>
        /// The width of the search window in days. With a search date of 10:00 on the 1st, the end
        /// bound is 10:00 on the 4th.
        /// </summary>
        private const int _daysToSearch = 3;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Medium;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = "AGENDA_AFSPRAAKSLOT";

        /// <inheritdoc />
        /// <summary>
        /// Constructor
        /// </summary>
        public GetFreeTimeSlotsForSubagendaServiceCallDefinition(IEnumerable<ISubAgenda> subagenda,
                                                                 IAppointmentCode appointmentCode, ILocation location,
                                                                 DateTime searchDate)
        {
            // The ?. skips the ToHiXCollectionReference extension call for a null sequence,
            // leaving _subagendaIds null.
            _subagendaIds = subagenda?.ToHiXCollectionReference();
            _appointmentCodeId = appointmentCode?.ObjectId;
            _locationId = location?.ObjectId;
            // The date is kept as given, including the time of day; nothing truncates it before
            // the window is computed.
            _searchDate = searchDate;
        }

        #region Overriden members

        /// <inheritdoc />
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The template literal matches the one named in the class's RequiresHasDataTemplate
            // attribute.
            var viewOptions = CreateQueryOptions(context, "TimeSlotTemplate", Views.TimeSlot,
                                                 ServiceDataOptions.DataJustCreatedView);
            // The end bound is derived at call time from the stored date. DateTime.AddDays throws
            // an ArgumentOutOfRangeException if the result would pass DateTime.MaxValue.
            return GetService(context).GetFreeTimeSlotsForSubagendaAsync(_subagendaIds, _appointmentCodeId, _locationId,
                                                                         _searchDate, _searchDate.AddDays(_daysToSearch),
                                                                         viewOptions);
        }

        #endregion
    }
}
