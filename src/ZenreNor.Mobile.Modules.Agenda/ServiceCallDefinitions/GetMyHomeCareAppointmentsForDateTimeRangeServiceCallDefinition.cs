using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <summary>
    /// Get the home care activities of the logged in user for the specified period.
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.GetMyHomecareAppointmentsForDateTimeRangeAsync))]
    public class GetMyHomeCareAppointmentsForDateTimeRangeServiceCallDefinition : HasCollectionServiceCallDefinition<IAgendaServiceAsync>, ISupportsCache
    {
        /// <summary>
        /// Start and end are kept with their time parts, unlike the date-only definitions. Their
        /// order is not validated.
        /// </summary>
        private readonly DateTime _startDateTime;
        private readonly DateTime _endDateTime;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SyncService;

        /// <inheritdoc />
        protected override string ResultClassId => ClassIds.Appointment;

        /// <inheritdoc />
        public IEnumerable<CacheInput> Inputs => null;

        /// <summary>
        /// Creates a new instance of <see cref="GetMyHomeCareAppointmentsForDateTimeRangeServiceCallDefinition"/>.
        /// </summary>
        /// <param name="startDateTime">The start date of the period for which the home care activities must be retrieved.</param>
        /// <param name="endDateTime">The end date of the period for which the home care activities must be retrieved.</param>
        public GetMyHomeCareAppointmentsForDateTimeRangeServiceCallDefinition(DateTime startDateTime, DateTime endDateTime)
        {
            // Values are stored as given. Inputs returns null, so they are not supplied as cache
            // inputs.
            _startDateTime = startDateTime;
            _endDateTime = endDateTime;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Templates are listed from newest to oldest, V8, then V7_5, then V7, and the first
            // one the server supports is used.
            var homecareTemplate = await VersionChecker.DataTemplateVersionerAsync(DataTemplates.HomecareDatatemplateV8,
                                                                                   DataTemplates.HomecareDatatemplateV7_5,
                                                                                   DataTemplates.HomecareDatatemplateV7);

            // The HomecareAppointmentsV2 view is used whichever of the three templates is chosen.
            var queryOptions = CreateQueryOptions(context, homecareTemplate, Views.HomecareAppointmentsV2);

            // Both bounds are passed with their times, so a range within one day narrows results
            // by hour.
            return await GetService(context).GetMyHomecareAppointmentsForDateTimeRangeAsync(_startDateTime, _endDateTime, queryOptions);
        }
    }
}
