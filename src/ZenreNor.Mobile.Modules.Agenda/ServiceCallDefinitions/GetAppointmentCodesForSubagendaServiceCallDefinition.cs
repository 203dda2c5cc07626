/*
 * Fetches the appointment codes available for one subagenda from the agenda service as an
 * ExchangeCollection. The subagenda's reference is captured at construction. ExecuteCallAsync
 * passes it together with query options built from the AppointmentCodes view and no template. The
 * view, data option and ResultClassId match the agenda-level lookup, so both return codes in the
 * same form.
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
    /// <see href="AppointmentCode" />-en voor een bepaalde <see href="Subagenda" /> verzorgt via de server.
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.GetAppointmentCodesForSubagendaAsync))]
    public class
        GetAppointmentCodesForSubagendaServiceCallDefinition : HasServiceCallDefinition
            <IAgendaServiceAsync, ExchangeCollection>
    {
        /// <summary>
        /// This is never null after construction, because a null subagenda throws first.
        /// </summary>
        private readonly HiXObjectReference _subagendaId;

        #region Properties

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Small;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = "AGENDA_AFSPCODE";

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public GetAppointmentCodesForSubagendaServiceCallDefinition(ISubAgenda subagenda)
        {
            // There is no null check, so a null subagenda throws a NullReferenceException at
            // construction.
            _subagendaId = subagenda.ObjectId;
        }

        #region Overriden members

        /// <inheritdoc />
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The same view and data option are used as in the agenda-level lookup; only the
            // service operation differs.
            var viewOptions = CreateQueryOptions(context, null, Views.AppointmentCodes,
                                                 ServiceDataOptions.DataJustCreatedView);
            // The task is returned unawaited, so errors reach the caller of ExecuteCallAsync.
            return GetService(context).GetAppointmentCodesForSubagendaAsync(_subagendaId, viewOptions);
        }

        #endregion
    }
}
