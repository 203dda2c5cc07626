/*
 * Asks for upcoming appointments only. It passes the agenda reference to the shared
 * patient-appointments base with future set to true and past set to false. Everything else,
 * including template, view selection and sorting, comes from that base.
 */
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IAgendaServiceAsync), "GetPatientAppointmentsForAgendasAsync")]
    [RequiresHasDataTemplate("PatientAppointmentTemplate")]
    internal class
        GetUpcomingPatientAppointmentsForAgendasServiceCallDefinition : GetAppointmentsForPatientServiceCallDefinition
    {
        public GetUpcomingPatientAppointmentsForAgendasServiceCallDefinition(
            HiXCollectionReference agendaId
        ) : base(agendaId, true, false)
        {
        }

        protected override string View => Views.PatientAppointmentsV2;
    }
}
