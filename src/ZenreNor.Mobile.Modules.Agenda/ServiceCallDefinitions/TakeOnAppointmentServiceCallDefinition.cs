/*
 * Performs the take-on action for one appointment by calling TakeOnAppointmentAsync with the
 * stored id. No data is returned, so no result class or data template requirement is declared.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IAgendaServiceAsync), "TakeOnAppointmentAsync")]
    internal class TakeOnAppointmentServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync>
    {
        private HiXObjectReference _appointmentId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClientActionHelperLevel2;
        /// <summary>
        /// Uses the DataAccessComponent mode, unlike the definitions in these files that set
        /// ServiceCall.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.DataAccessComponent;

        public TakeOnAppointmentServiceCallDefinition(HiXObjectReference appointmentId)
        {
            _appointmentId = appointmentId;
        }

        protected override Task ExecuteCallAsync(ServiceCallContext context)
        {
            return GetService(context).TakeOnAppointmentAsync(_appointmentId);
        }
    }
}
