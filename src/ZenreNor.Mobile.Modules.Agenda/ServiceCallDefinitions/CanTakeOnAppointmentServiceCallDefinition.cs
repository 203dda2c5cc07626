/*
 * Wraps one remote check, whether a given appointment can be taken on, as a service call
 * definition that returns a bool. The appointment reference is captured at construction and passed
 * unchanged to the agenda service's CanTakeOnAppointmentAsync when the call runs.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <summary>
    /// Can take on appointment service call definition.
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.CanTakeOnAppointmentAsync))]
    internal class CanTakeOnAppointmentServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, bool>
    {
        /// <summary>
        /// Reference given to the constructor; it is not validated here, so a null passes straight
        /// through to the service call.
        /// </summary>
        private HiXObjectReference _appointmentId;

        /// <inheritdoc />
        [SuppressMessage("ReSharper", "RedundantNameQualifier")]
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Exchange;
        /// <inheritdoc />
        protected override string ResultClassId { get; }

        /// <inheritdoc />
        public CanTakeOnAppointmentServiceCallDefinition(HiXObjectReference appointmentId)
        {
            _appointmentId = appointmentId;
        }

        protected override Task<bool> ExecuteCallAsync(ServiceCallContext context) => GetService(context).CanTakeOnAppointmentAsync(_appointmentId);
    }
}
