/*
 * Defines a call that fetches a patient's appointments for an agenda collection. It reuses the
 * base appointment call with fixed flags false and true and changes only the view. Its attributes
 * tie it to the group plan-object operation and the V2 patient appointment data template.
 */
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IAppointmentServiceAsync), nameof(IAppointmentServiceAsync.GetPatientAppointmentsInGroupAsPlanObjectAsync))]
    [RequiresHasDataTemplate("PatientAppointmentTemplate_V2")]
    internal class GetPastPatientAppointmentsForAgendasServiceCallDefinition : GetAppointmentsForPatientServiceCallDefinition
    {
        public GetPastPatientAppointmentsForAgendasServiceCallDefinition(HiXCollectionReference agendaId) : base(agendaId, false, true)
        {
        }

        /// <summary>
        /// The V2 view name replaces the base call's view; this override and the constructor flags
        /// are the only behaviour this class adds.
        /// </summary>
        protected override string View => Views.PatientAppointmentsV2;
    }
}
