/*
 * Fetches the appointment codes available for one agenda from the agenda service as an
 * ExchangeCollection. The agenda's reference is captured at construction. ExecuteCallAsync passes
 * it together with query options built from the AppointmentCodes view and no template.
 * ResultClassId is AGENDA_AFSPCODE, the same as in the subagenda and per-appointment code lookups.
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
    /// <summary>
    /// De <see cref="T:ZenreNor.Mobile.Core.Data.IClientActionDefinition" /> die de ophaling van verschillende
    /// <see href="AppointmentCode" />-en voor een bepaalde <see href="Agenda" /> verzorgt via de server.
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.GetAppointmentCodesForAgendaAsync))]
    public class
        GetAppointmentCodesForAgendaServiceCallDefinition : HasServiceCallDefinition
            <IAgendaServiceAsync, ExchangeCollection>
    {
        /// <summary>
        /// This is never null after construction, because a null agenda throws first.
        /// </summary>
        private readonly HiXObjectReference _agendaId;

        #region Properties

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Small;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = "AGENDA_AFSPCODE";

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public GetAppointmentCodesForAgendaServiceCallDefinition(IAgenda agenda)
        {
            // There is no null check, so a null agenda throws a NullReferenceException at
            // construction.
            _agendaId = agenda.ObjectId;
        }

        #region Overriden members

        /// <inheritdoc />
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The collection calls in this module build query options, while the single-object
            // calls build view options.
            var viewOptions = CreateQueryOptions(context, null, Views.AppointmentCodes,
                                                 ServiceDataOptions.DataJustCreatedView);
            // The variable is named viewOptions but holds the query options built above; the task
            // is returned unawaited.
            return GetService(context).GetAppointmentCodesForAgendaAsync(_agendaId, viewOptions);
        }

        #endregion
    }
}
