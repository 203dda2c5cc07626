/*
 * Defines a legacy call for a patient's appointments in an agenda collection, built on the same
 * base with flags false and true. It is bound to the agenda service's
 * GetPatientAppointmentsForAgendasAsync operation.
 */
using System;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions.PatientAppointments.Legacy
{
    [Obsolete("Kan verwijderd worden wanneer dit 2 jaar niet meer wordt gebruikt")]
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.GetPatientAppointmentsForAgendasAsync))]
    [RequiresHasDataTemplate("PatientAppointmentTemplate_V2")]
    internal class GetPastAppointmentsForPatientServiceCallDefinition : GetAppointmentsForPatientServiceCallDefinition
    {
        public GetPastAppointmentsForPatientServiceCallDefinition(HiXCollectionReference agendaId) : base(agendaId, false, true)
        {
        }

        /// <summary>
        /// This view is the only difference from the base call besides the constructor flags and
        /// the required operation.
        /// </summary>
        protected override string View => Views.PatientAppointments;
    }
}
