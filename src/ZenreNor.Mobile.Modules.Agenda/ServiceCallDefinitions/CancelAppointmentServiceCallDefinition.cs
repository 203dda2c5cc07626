/*
 * Cancels one appointment through the agenda service, optionally with a cancellation reason, and
 * returns the service's boolean result. Both references are taken at construction.
 * ExecuteCallAsync awaits CancelAppointmentAsync with them and passes no view options.
 * DataAccessMode reports ReadOnly.
 */
using System;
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
    /// <inheritdoc />
    /// <summary>
    /// De <see cref="T:ZenreNor.Mobile.Core.Data.IClientActionDefinition" /> die het annuleren van een afspraak
    /// verzorgt via de server.
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.CancelAppointmentAsync))]
    public class CancelAppointmentServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, bool>
    {
        #region Properties

        /// <summary>
        /// This property is expression-bodied, so ReadOnly is evaluated on every read instead of
        /// being stored once.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode =>
            ServiceCallDefinitionDataAccessMode.ReadOnly;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Medium;

        #endregion

        #region Fields

        /// <summary>
        /// The appointment reference is never null after construction, because a null appointment
        /// throws first.
        /// </summary>
        private readonly HiXObjectReference _appointmentId;
        private readonly HiXObjectReference _cancelReasonId;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public CancelAppointmentServiceCallDefinition(IAppointmentBase appointment, ICancellationReason cancelReason)
        {
            // The appointment is required: a null appointment throws a NullReferenceException
            // here, at construction.
            _appointmentId = appointment.ObjectId;
            // The reason is optional; a null reason becomes a null reference that is passed to the
            // service.
            _cancelReasonId = cancelReason?.ObjectId;
        }

        #endregion

        #region Overriden members

        /// <inheritdoc />
        protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            // The result is awaited and returned unchanged, so true or false comes straight from
            // the server.
            return await GetService(context).CancelAppointmentAsync(_appointmentId, _cancelReasonId);
        }

        #endregion
    }
}
