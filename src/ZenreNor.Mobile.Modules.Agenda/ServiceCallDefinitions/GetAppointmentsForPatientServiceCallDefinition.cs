/*
 * Fetches a paged collection of patient appointments for a set of agendas, returned under result
 * class AGENDA_AFSPRAAK. Subclasses supply only the agenda reference and the future and past flags
 * through the constructor. ExecuteCallAsync then resolves a versioned data template, picks the
 * view from what the plan-object repository reports, and adds date-then-time sorting. It finally
 * calls GetPatientAppointmentsForAgendasAsync with the stored agendas and flags.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Repositories;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    internal abstract class GetAppointmentsForPatientServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IAgendaServiceAsync>
    {
        private readonly HiXCollectionReference _agendas;
        private readonly bool _showFutureAppointments;
        private readonly bool _showPastAppointments;

        protected abstract string View { get; }

        protected override string ResultClassId { get; } = "AGENDA_AFSPRAAK";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClientActionHelperLevel2;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.ServiceCall;

        public GetAppointmentsForPatientServiceCallDefinition(HiXCollectionReference agendaIds, bool showFutureAppointments, bool showPastAppointments)
        {
            _agendas = agendaIds;
            _showFutureAppointments = showFutureAppointments;
            _showPastAppointments = showPastAppointments;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The template name is not fixed here: the versioner resolves it at call time from the
            // patient-appointments versioning entry, and the view is chosen separately from it.
            string dataTemplate = await VersionChecker.DataTemplateVersionerAsync(DataTemplates.PatientAppointmentsTemplateVersioning);
            string view = await DeterminePatientAppointmentView();

            var options = CreateQueryOptions(context, dataTemplate, view, ServiceDataOptions.ForceEmptyCollection);
            // The results are newest first. Rows are ordered by Datum descending, and Tijd
            // descending only breaks ties between rows with the same Datum, so the order of these
            // two Add calls matters.
            options.SortOptions.Add(new SortOption("Datum", SortDirection.Descending));
            options.SortOptions.Add(new SortOption("Tijd", SortDirection.Descending));

            return await GetService(context).GetPatientAppointmentsForAgendasAsync(_agendas, _showFutureAppointments, _showPastAppointments, options);
        }

        /// <summary>
        /// Returns Views.PatientAppointmentsV2 when the plan-object repository reports that its
        /// grouped patient-appointments caller is available, and Views.PatientAppointments
        /// otherwise. The repository is looked up through ServiceLocator.Default on every call
        /// rather than cached.
        /// </summary>
        private static async Task<string> DeterminePatientAppointmentView()
        {
            string view = Views.PatientAppointments;

            var planObjectRepository = ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPlanObjectRepository>();
            if (await planObjectRepository.IsGetPatientAppointmentsInGroupAsPlanObjectsServiceCallerAvailableAsync())
                view = Views.PatientAppointmentsV2;

            return view;
        }
    }
}
