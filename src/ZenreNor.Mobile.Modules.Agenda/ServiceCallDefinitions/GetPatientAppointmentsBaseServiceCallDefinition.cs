/*
 * Base for calls that fetch a patient's appointments from the agenda service as a paged
 * collection. A subclass fixes which of the future and past sets to request through the
 * constructor. ExecuteCallAsync builds query options through the virtual CreateQueryOptions, then
 * passes both flags and the options to GetAppointmentsAsync. Subclasses override
 * CreateQueryOptions to extend the options the base builds, as the past-appointments call does
 * with its sort order.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <summary>
    ///     Call to retrieve a collection of appointments relevant for a patient.
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.GetAppointmentsAsync))]
    [RequiresHasDataTemplate("PatientAppointmentTicketTemplate")]
    public abstract class GetPatientAppointmentsBaseServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IAgendaServiceAsync>
    {
        /// <summary>
        /// Both flags are set once in the constructor and sent unchanged with every request. No
        /// combination of values is rejected here.
        /// </summary>
        private readonly bool _showFutureAppointments;
        private readonly bool _showPastAppointments;

        protected override string ResultClassId { get; } = "AGENDA_AFSPRAAK";

        public GetPatientAppointmentsBaseServiceCallDefinition(bool showFutureAppointments, bool showPastAppointments)
        {
            _showFutureAppointments = showFutureAppointments;
            _showPastAppointments = showPastAppointments;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Root;
        /// <summary>
        /// Declared ReadOnly because fetching appointments changes nothing, unlike the mark calls,
        /// which declare ReadWrite.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.ReadOnly;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Options are rebuilt on each execution from the given context, so an override's
            // additions apply to every request.
            var queryOptions = CreateQueryOptions(context);

            return await GetService(context).GetAppointmentsAsync(_showFutureAppointments, _showPastAppointments, queryOptions);
        }

        protected virtual ServiceQueryOptions CreateQueryOptions(ServiceCallContext context)
        {
            // Uses the same template name as the RequiresHasDataTemplate attribute on the class,
            // together with the patient appointment ticket view, and asks for sub-references to be
            // included.
            return base.CreateQueryOptions(context, "PatientAppointmentTicketTemplate", Constants.Views.PatientAppointmentTicket, ServiceDataOptions.IncludeSubReferences);
        }
    }
}
