/*
 * Fetches the waiting-list appointments for a set of agendas as a paged AGENDA_COMBINAT
 * collection. The constructor stores the agenda reference. ExecuteCallAsync passes that reference
 * to GetPatientWaitingListAppointmentsForAgendasAsync, together with query options built from the
 * fixed waiting-list template and view. Unlike the patient-appointments call, no template
 * versioning or sort options are applied here.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IAgendaServiceAsync), "GetPatientWaitingListAppointmentsForAgendasAsync")]
    [RequiresHasDataTemplate("PatientWaitingListAppointmentTemplate")]
    internal class
        GetWaitingListPatientAppointmentsForAgendasServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IAgendaServiceAsync>
    {
        /// <summary>
        /// Stored without a check, so a null reference is passed on to the service as it is.
        /// </summary>
        private readonly HiXCollectionReference _agendas;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClientActionHelperLevel2;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.ServiceCall;

        protected override string ResultClassId { get; } = "AGENDA_COMBINAT";

        public GetWaitingListPatientAppointmentsForAgendasServiceCallDefinition(
            HiXCollectionReference agendaIds)
        {
            _agendas = agendaIds;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(context, DataTemplates.PatientWaitingListAppointmentTemplate,
                Views.PatientWaitingListAppointments, ServiceDataOptions.ForceEmptyCollection);

            return await GetService(context).GetPatientWaitingListAppointmentsForAgendasAsync(_agendas, options);
        }
    }
}
