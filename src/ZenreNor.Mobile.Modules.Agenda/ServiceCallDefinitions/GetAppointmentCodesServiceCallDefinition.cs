/*
 * Looks up, through the agenda service, the appointment codes that apply to an existing
 * appointment, and returns them as an ExchangeCollection. It derives from the paged-collection
 * base rather than the plain service-call base used by the agenda and subagenda code lookups.
 * ExecuteCallAsync builds query options from the AppointmentCodes view and forwards the
 * appointment reference.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <inheritdoc cref="HasPagedCollectionServiceCallDefinition{THasServiceType}"/>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.GetAppointmentCodeLookupFromAppointmentAsync))]
    public class GetAppointmentCodesServiceCallDefinition: HasPagedCollectionServiceCallDefinition<IAgendaServiceAsync>
    {
        /// <summary>
        /// This is null when the appointment passed in was null.
        /// </summary>
        private readonly HiXObjectReference _appointmentId;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Small;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = "AGENDA_AFSPCODE";

        /// <inheritdoc />
        /// <summary>
        /// Constructor
        /// </summary>
        public GetAppointmentCodesServiceCallDefinition(IAppointmentBase appointment)
        {
            // The null-conditional access means a null appointment yields a null reference rather
            // than throwing, unlike the agenda and subagenda code lookups.
            _appointmentId = appointment?.ObjectId;
        }

        #region Overriden members

        /// <inheritdoc />
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The same view and data option are used as in the agenda and subagenda code lookups.
            var viewOptions = CreateQueryOptions(context, null, Views.AppointmentCodes,
                                                 ServiceDataOptions.DataJustCreatedView);
            // The stored reference is forwarded even when it is null.
            return GetService(context).GetAppointmentCodeLookupFromAppointmentAsync(_appointmentId, viewOptions);
        }

        #endregion
    }
}
