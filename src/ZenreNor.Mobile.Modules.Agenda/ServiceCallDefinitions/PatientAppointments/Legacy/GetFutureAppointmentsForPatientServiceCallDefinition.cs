/*
 * Requests future patient appointments by passing future true and past false to the shared base,
 * the same flags as the upcoming variant. It differs only in overriding View with
 * Views.PatientAppointments instead of the V2 view.
 */
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions.PatientAppointments.Legacy
{
    [System.Obsolete("Kan verwijderd worden wanneer dit 2 jaar niet meer wordt gebruikt")]
    [RequiresHasOperation(typeof(IAgendaServiceAsync), "GetPatientAppointmentsForAgendasAsync")]
    [RequiresHasDataTemplate("PatientAppointmentTemplate")]
    internal class GetFutureAppointmentsForPatientServiceCallDefinition :
        GetAppointmentsForPatientServiceCallDefinition
    {
        public GetFutureAppointmentsForPatientServiceCallDefinition(
            HiXCollectionReference agendaId
        ) : base(agendaId, true, false)
        {
        }

        protected override string View => Views.PatientAppointments;
    }
}
