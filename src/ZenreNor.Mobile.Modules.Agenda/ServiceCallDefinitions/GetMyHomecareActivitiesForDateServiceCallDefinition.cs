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
    /// Get the home care activities of the logged in user for the specified date.
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.GetMyHomecareActivitiesForDateAsync))]
    [RequiresHasDataTemplate(DataTemplates.HomecareActivityTemplate)]
    public class GetMyHomecareActivitiesForDateServiceCallDefinition : HasCollectionServiceCallDefinition<IAgendaServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// This is a get-only property set once in the constructor. Nothing else changes it.
        /// </summary>
        private DateTime Date { get; }

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SyncService;

        /// <inheritdoc />
        protected override string ResultClassId => ClassIds.Appointment;
        /// <summary>
        /// Creates a new instance of <see cref="GetMyHomecareActivitiesForDateServiceCallDefinition"/>.
        /// </summary>
        /// <param name="date">The date for which the home care activities must be retrieved.</param>
        public GetMyHomecareActivitiesForDateServiceCallDefinition(DateTime date)
        {
            Date = date;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // This is the default view, used whenever the older template is chosen.
            var dataView = Views.HomecareAppointments;

            // V2 is listed before the base template, so V2 is used when the server supports it.
            var homecareTemplate = await VersionChecker.DataTemplateVersionerAsync(DataTemplates.HomecareActivityTemplate_V2, DataTemplates.HomecareActivityTemplate);
            // The view has to follow the template: V2 pairs only with the overview view, and a
            // mismatch would request fields the template lacks.
            if (homecareTemplate == DataTemplates.HomecareActivityTemplate_V2)
            {
                dataView = Views.HomecareAppointmentsForHomecareActivitiesOverview;
            }

            // Template and view are fixed by this point, so the options match the negotiated
            // version.
            var queryOptions = CreateQueryOptions(context, homecareTemplate, dataView);

            return await GetService(context).GetMyHomecareActivitiesForDateAsync(Date, queryOptions);
        }
    }
}
