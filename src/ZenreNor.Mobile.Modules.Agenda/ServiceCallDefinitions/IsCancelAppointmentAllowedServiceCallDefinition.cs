/*
 * Asks the agenda service whether one appointment may be cancelled and returns the boolean answer.
 * The class is internal. It keeps only the appointment's reference from construction, and
 * ExecuteCallAsync forwards it with no view options.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <inheritdoc />
    /// <summary>
    /// De <see cref="T:ZenreNor.Mobile.Core.Data.IClientActionDefinition" /> die via de server controleert of
    /// het annuleren van een afspraak is toegestaan.
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.IsCancelAppointmentAllowedAsync))]
    internal class IsCancelAppointmentAllowedServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, bool>
    {
        /// <summary>
        /// This is never null after construction, because a null appointment throws first.
        /// </summary>
        private readonly HiXObjectReference _appointmentId;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Medium;

        /// <inheritdoc />
        /// <summary>
        /// Constructor
        /// </summary>
        public IsCancelAppointmentAllowedServiceCallDefinition(IAppointmentBase appointment)
        {
            // A null appointment throws a NullReferenceException here, unlike
            // CanAuthorizeAppointmentServiceCallDefinition, which accepts null.
            _appointmentId = appointment.ObjectId;
        }

        #region Overriden members

        /// <inheritdoc />
        protected override Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            // The answer comes straight from the server and nothing is cached, so each execution
            // asks again.
            return GetService(context).IsCancelAppointmentAllowedAsync(_appointmentId);
        }

        #endregion
    }
}
