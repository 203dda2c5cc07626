/*
 * Builds service callers for the agenda module's appointment work: listing appointment slots,
 * stepping to earlier or later dates that have slots or appointments, homecare check-in, check-out
 * and completion, indirect time, patient appointment pagers, and adding, editing or cancelling
 * appointments along with their permission checks. Most methods wrap one service call definition
 * in a caller from the inherited Factory and hand it back without calling IsAvailableAsync or
 * ExecuteAsync, so the consumer chooses when it runs. A few choose between definitions instead.
 * Some pass current and legacy definitions together to Versioner.For. The homecare date query
 * probes report data templates one at a time through the report repository until one reports
 * itself available. The two async methods query the service directly and return a plain bool.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Classes;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions.PatientAppointments.Legacy;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using ZenreNor.PlatformServices.Agenda.Contracts;

using legacy = ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions.Legacy;

namespace ZenreNor.Mobile.Modules.Agenda.Repositories
{
    /// <inheritdoc cref="IAppointmentRepository" />
    public class AppointmentRepository : Repository, IAppointmentRepository
    {
        /// <summary>
        /// Singleton for repository.
        /// </summary>
        public static AppointmentRepository Instance => (AppointmentRepository) ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IAppointmentRepository>();

        #region IAppointmentRepository

        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through an
        /// IAppointmentRepository reference, not on an AppointmentRepository variable. The same
        /// holds for the check-in and check-out methods.
        /// </summary>
        IServiceCaller<IEnumerable<IAppointmentSlot>> IAppointmentRepository.MyAppointmentsServiceCaller(string subAgendaId, DateTime dateForAppointments)
        {
            // Three definitions built from the same sub-agenda id and date go to Versioner.For in
            // this order: the current one without child appointments, the legacy one without child
            // appointments, then the legacy one that includes them. The result is typed as a
            // collection of AppointmentSlot.
            return Factory.CreateCollectionServiceCaller<IAppointmentSlot, AppointmentSlot>(Versioner.For<IAgendaServiceAsync, ExchangeCollection>(new GetMyAppointmentsWithoutChildAppointmentsServiceCallDefinition(subAgendaId, dateForAppointments),
                                                                                                                                                    new legacy.GetMyAppointmentsWithoutChildAppointmentsServiceCallDefinition(subAgendaId, dateForAppointments),
                                                                                                                                                    new legacy.GetMyAppointmentsServiceCallDefinition(subAgendaId, dateForAppointments)));
        }

        /// <inheritdoc/>
        public async Task<bool> IsProgramOrLocationDescriptionGroupingAvailable()
        {
            // The result is true only if the version checker finds both things on the agenda
            // service: the named operation for consultation slots without child appointments and
            // the listed data template. If either is missing, the grouping is reported as
            // unavailable.
            return await GetVersionChecker<IAgendaServiceAsync>().ServiceOperationsAndDataTemplatesExistsAsync(new[]
                                                                                                               {
                                                                                                                   nameof(IAgendaServiceAsync.GetConsultationSlotsWithoutChildAppointmentsAsync)
                                                                                                               },
                                                                                                               new[]
                                                                                                               {
                                                                                                                   "ConsultationTemplate_V3"
                                                                                                               });
        }

        /// <inheritdoc/>
        public IServiceCaller<DateTime> NextDateWithConsulationSlotsServiceCaller(string subAgendaId, DateTime currentDate)
        {
            // This returns a DateTime caller for the next date with consultation slots after
            // currentDate in the given sub-agenda.
            return Factory.CreateServiceCaller<DateTime>(new GetNextDateWithConsulationSlotsServiceCallDefinition(subAgendaId, currentDate));
        }

        /// <inheritdoc/>
        public IServiceCaller<DateTime> PreviousDateWithConsulationSlotsServiceCaller(string subAgendaId, DateTime currentDate)
        {
            // This is the backward counterpart of the next-date caller and takes the same
            // sub-agenda id and reference date.
            return Factory.CreateServiceCaller<DateTime>(new GetPreviousDateWithConsulationSlotsServiceCallDefinition(subAgendaId, currentDate));
        }

        /// <inheritdoc/>
        public async Task<IServiceCaller<IEnumerable<IAppointmentSlot>>> MyAppointmentsForDateServiceCallerAsync(DateTime date, FilterSet filterSet)
        {
            // This id is passed unchanged to every report call below, in the probing loop and in
            // the fallback alike.
            string environmentVariableId = "HHCASO";
            // The view path is the application's view folder with the view name appended. The same
            // path is built again in SpawnAppointment.
            string viewName = $"{ApplicationInfo.ApplicationViewFolder}HomecareAppointments";

            // The filter holds a single date-typed post value for the requested date. Every
            // candidate template shares this one dictionary instance.
            Dictionary<string, PostValue> filter = new Dictionary<string, PostValue>
                                                   {
                                                       ["User.Datum.GELIJK"] = new PostValue(PostValueFieldType.Date, date)
                                                   };

            // Templates are tried in the order HomecareDatatemplates yields them. Because the loop
            // returns from inside it, later templates are never built once an earlier one is
            // available.
            foreach (string dataTemplate in HomecareDatatemplates())
            {
                // Each iteration asks the repository service for the report repository again and
                // builds a new user report caller. The caller is typed as IAppointmentSlot and
                // backed by HomecareAppointment, with this iteration's template plus the shared
                // id, filter, view and filterSet.
                IServiceCaller<IEnumerable<IAppointmentSlot>> serviceCaller = RepositoryService.GetRepository<IReportRepository>().GenerateUserReport<IAppointmentSlot, HomecareAppointment>(environmentVariableId,
                                                                                                                                                                                             filter,
                                                                                                                                                                                             dataTemplate,
                                                                                                                                                                                             viewName,
                                                                                                                                                                                             filterSet);

                // Availability is awaited one template at a time. For example, if the V7 and V6
                // callers report unavailable and V5 reports available, three checks run and the V5
                // caller is returned.
                if (await serviceCaller.IsAvailableAsync())
                {
                    // The returned caller has only been checked for availability; it has not been
                    // executed.
                    return serviceCaller;
                }
            }

            // This is reached only when no candidate reported itself available. It builds a caller
            // for the base template without checking availability, so the consumer may still
            // receive a caller that cannot run.
            return RepositoryService.GetRepository<IReportRepository>().GenerateUserReport<IAppointmentSlot, HomecareAppointment>(environmentVariableId,
                                                                                                                                  filter,
                                                                                                                                  "HomecareAppointmentTemplate",
                                                                                                                                  viewName,
                                                                                                                                  filterSet);
        }

        /// <summary>
        /// The order of the yields sets the probing priority, from V7 down to the base template.
        /// There is no V3 entry, so that name is never tried.
        /// </summary>
        private IEnumerable<string> HomecareDatatemplates()
        {
            yield return "HomecareAppointmentTemplate_V7";
            yield return "HomecareAppointmentTemplate_V6";
            yield return "HomecareAppointmentTemplate_V5";
            yield return "HomecareAppointmentTemplate_V4";
            yield return "HomecareAppointmentTemplate_V2";
            yield return "HomecareAppointmentTemplate";
        }

        /// <inheritdoc/>
        IServiceCaller<IAppointmentSlot> IAppointmentRepository.MarkAppointmentAsCheckedIn(HiXObjectReference appointmentId, DateTime dateTime)
        {
            // This marks the appointment as checked in at the given time. The single result is
            // materialised as a HomecareAppointment behind IAppointmentSlot.
            return Factory.CreateObjectServiceCaller<IAppointmentSlot, HomecareAppointment>(new MarkAppointmentAsCheckedInServiceCallDefinition(appointmentId, dateTime));
        }

        /// <inheritdoc/>
        IServiceCaller<IAppointmentSlot> IAppointmentRepository.MarkAppointmentAsCheckedOut(HiXObjectReference appointmentId, DateTime dateTime)
        {
            // This follows the same pattern as check-in, but with the check-out definition.
            return Factory.CreateObjectServiceCaller<IAppointmentSlot, HomecareAppointment>(new MarkAppointmentAsCheckedOutServiceCallDefinition(appointmentId, dateTime));
        }

        /// <inheritdoc />
        public IServiceCaller<IAppointmentSlot> MarkAppointmentAsNotComplete(HiXObjectReference appointmentId)
        {
            // This is the variant without a reason; MarkAppointmentAsNotCompleteWithReason also
            // passes a cancel reason id.
            return Factory.CreateObjectServiceCaller<IAppointmentSlot, HomecareAppointment>(new MarkAppointmentAsNotCompleteServiceCallDefinition(appointmentId));
        }

        /// <inheritdoc/>
        public IServiceCaller<IHomecareAppointment> SpawnAppointment(HiXObjectReference appointmentId)
        {
            // The view path is built the same way as in MyAppointmentsForDateServiceCallerAsync,
            // so both requests name the same view.
            string viewName = $"{ApplicationInfo.ApplicationViewFolder}HomecareAppointments";
            // The result is typed as IHomecareAppointment rather than IAppointmentSlot, backed by
            // the same HomecareAppointment model.
            return Factory.CreateObjectServiceCaller<IHomecareAppointment, HomecareAppointment>(new SpawnAppointmentServiceCallDefinition(appointmentId, viewName));
        }

        /// <inheritdoc />
        public IServiceCaller TakeOnAppointmentServiceCall(HiXObjectReference appointmentId)
        {
            // This caller has no result type. It only runs the take-on request and returns no
            // value.
            return Factory.CreateServiceCaller(new TakeOnAppointmentServiceCallDefinition(appointmentId));
        }

        /// <inheritdoc />
        public IServiceCaller<bool> CanTakeOnAppointmentServiceCall(HiXObjectReference appointmentId)
        {
            // This pairs with TakeOnAppointmentServiceCall: it returns a bool caller asking
            // whether the same appointment may be taken on.
            return Factory.CreateServiceCaller<bool>(new CanTakeOnAppointmentServiceCallDefinition(appointmentId));
        }

        /// <inheritdoc />
        [Obsolete]
        public IServiceCaller<IEnumerable<IHomecareAppointment>> GetHomecareActivitiesForExecuterAndDate(HiXObjectReference physicianId, DateTime date)
        {
            // Unlike the other homecare calls, this one takes its view name from
            // Constants.Views.HomecareAppointments instead of building it from
            // ApplicationInfo.ApplicationViewFolder.
            return Factory.CreateCollectionServiceCaller<IHomecareAppointment, HomecareAppointment>(new GetHomecareActivitiesForExecuterAndDateServiceCallDefinition(physicianId,
                                                                                                                                                                   date,
                                                                                                                                                                   Constants.Views.HomecareAppointments));
        }

        /// <inheritdoc />
        public IServiceCaller<IEnumerable<IAppointmentSlot>> GetMyHomecareAppointmentsForDateTimeRange(DateTime startDateTime, DateTime endDateTime)
        {
            // The range is given by two DateTime values passed straight to the definition. No
            // executer id is supplied, unlike the obsolete per-executer method.
            return Factory.CreateCollectionServiceCaller<IAppointmentSlot, HomecareAppointment>(new GetMyHomeCareAppointmentsForDateTimeRangeServiceCallDefinition(startDateTime, endDateTime));
        }

        /// <inheritdoc />
        public IServiceCaller<IAppointmentSlot> MarkAppointmentAsNotCompleteWithReason(HiXObjectReference appointmentId, HiXObjectReference cancelReasonId)
        {
            // The cancel reason id is passed along with the appointment id; otherwise this matches
            // MarkAppointmentAsNotComplete.
            return Factory.CreateObjectServiceCaller<IAppointmentSlot, HomecareAppointment>(new MarkAppointmentAsNotCompleteWithReasonServiceCallDefinition(appointmentId,cancelReasonId));
        }

        /// <inheritdoc />
        public IServiceCaller<DateTime> PreviousDateWithAppointmentsServiceCaller(string agendaId, DateTime currentDate)
        {
            // This takes an agenda id, whereas the consultation slot date callers take a
            // sub-agenda id.
            return Factory.CreateServiceCaller<DateTime>(new GetPreviousDateWithAppointmentsServiceCallDefinition(agendaId, currentDate));
        }

        /// <inheritdoc />
        public IServiceCaller<DateTime> NextDateWithAppointmentsServiceCaller(string agendaId, DateTime currentDate)
        {
            // This is the forward counterpart of PreviousDateWithAppointmentsServiceCaller.
            return Factory.CreateServiceCaller<DateTime>(new GetNextDateWithAppointmentsServiceCallDefinition(agendaId, currentDate));
        }

        /// <inheritdoc />
        public IServiceCaller<bool> DeleteIndirectTimeServiceCaller(HiXObjectReference appointmentId)
        {
            // Deletion needs only the appointment id and returns a bool caller.
            return Factory.CreateServiceCaller<bool>(new DeleteIndirectTimeServiceCallDefinition(appointmentId));
        }

        /// <inheritdoc />
        public IServiceCaller<bool> EditIndirectTimeServiceCaller(HiXObjectReference appointmentId, HomecareIndirectTime homecareIndirectTime)
        {
            // Five fields are read from homecareIndirectTime before the definition is built, so a
            // null argument throws NullReferenceException here, not when the caller runs.
            return Factory.CreateServiceCaller<bool>(new EditIndirectTimeServiceCallDefinition(appointmentId,
                                                                                                homecareIndirectTime.MutationReasonId,
                                                                                                homecareIndirectTime.StartDateTime,
                                                                                                homecareIndirectTime.EndDateTime,
                                                                                                homecareIndirectTime.Description,
                                                                                                homecareIndirectTime.Memo));
        }

        /// <inheritdoc />
        public IServiceCaller<string> AddIndirectTimeServiceCaller(HiXObjectReference executerId, HomecareIndirectTime homecareIndirectTime)
        {
            // This has the same field unpacking as the edit call, but is keyed on the executer id.
            // It returns a string caller instead of a bool.
            return Factory.CreateServiceCaller<string>(new AddIndirectTimeServiceCallDefinition(executerId,
                                                                                                homecareIndirectTime.MutationReasonId,
                                                                                                homecareIndirectTime.StartDateTime,
                                                                                                homecareIndirectTime.EndDateTime,
                                                                                                homecareIndirectTime.Description,
                                                                                                homecareIndirectTime.Memo));
        }

        /// <inheritdoc />
        public IPager<IEnumerable<Appointment>> GetFutureAppointmentsForPatientAndAgenda(HiXCollectionReference agendaIds)
        {
            // Two definitions built from the same agendaIds go through Versioner.For. The
            // resulting collection caller is turned into a pager with AsPager, so results arrive
            // page by page.
            return Factory.CreateCollectionServiceCaller<Appointment>(Versioner.For<IAgendaServiceAsync, ExchangeCollection>(new GetFutureAppointmentsForPatientServiceCallDefinition(agendaIds),
                                                                                                                             new GetFutureAppointmentsForPatientServiceCallDefinition(agendaIds))).AsPager();
        }

        /// <inheritdoc />
        public IPager<IEnumerable<Appointment>> GetPastAppointmentsForPatientAndAgenda(HiXCollectionReference agendaIds)
        {
            // This mirrors the future-appointments pager, with the past-appointments definition.
            return Factory.CreateCollectionServiceCaller<Appointment>(Versioner.For<IAgendaServiceAsync, ExchangeCollection>(new GetPastAppointmentsForPatientServiceCallDefinition(agendaIds),
                                                                                                                             new GetPastAppointmentsForPatientServiceCallDefinition(agendaIds))).AsPager();
        }

        /// <inheritdoc />
        public IPager<IEnumerable<WaitingListAppointment>> GetWaitingListAppointmentsForPatientAndAgenda(HiXCollectionReference agendaIds)
        {
            // Here a single definition is used with no Versioner step, and the caller is paged
            // through AsPager.
            return Factory.CreateCollectionServiceCaller<WaitingListAppointment>(new GetWaitingListPatientAppointmentsForAgendasServiceCallDefinition(agendaIds)).AsPager();
        }

        /// <inheritdoc />
        public IServiceCaller<Appointment> AddAppointmentServiceCaller(AppointmentMutationHolder appointmentMutationPostValues)
        {
            // All appointment field values come from the mutation holder; the single result is
            // materialised as Appointment.
            return Factory.CreateObjectServiceCaller<Appointment>(new AddAppointmentServiceCallDefinition(appointmentMutationPostValues));
        }

        /// <inheritdoc />
        public IServiceCaller<Appointment> EditAppointmentServiceCaller(IAppointmentBase appointment, AppointmentMutationHolder appointmentMutationPostValues, ICancellationReason movementReason)
        {
            // Besides the new values, the definition receives the existing appointment and the
            // movement reason.
            return Factory.CreateObjectServiceCaller<Appointment>(new EditAppointmentServiceCallDefinition(appointment, appointmentMutationPostValues, movementReason));
        }

        /// <inheritdoc />
        public IServiceCaller<bool> CancelAppointmentServiceCaller(IAppointmentBase appointment, ICancellationReason cancelReason)
        {
            // The bool result comes from the service; the appointment and reason go straight into
            // the definition.
            return Factory.CreateServiceCaller<bool>(new CancelAppointmentServiceCallDefinition(appointment, cancelReason));
        }

        /// <inheritdoc />
        public IServiceCaller<bool> IsCreateAppointmentAllowedServiceCaller()
        {
            // This takes no arguments, so the permission answer cannot depend on a particular
            // appointment.
            return Factory.CreateServiceCaller<bool>(new IsCreateAppointmentAllowedServiceCallDefinition());
        }

        /// <inheritdoc />
        public IServiceCaller<bool> IsEditAppointmentAllowedServiceCaller(IAppointmentBase appointment)
        {
            // This edit permission check is scoped to the given appointment, unlike the create
            // check.
            return Factory.CreateServiceCaller<bool>(new IsEditAppointmentAllowedServiceCallDefinition(appointment));
        }

        /// <inheritdoc />
        public IServiceCaller<bool> IsCancelAppointmentAllowedServiceCaller(IAppointmentBase appointment)
        {
            // This cancel permission check is also scoped to one appointment.
            return Factory.CreateServiceCaller<bool>(new IsCancelAppointmentAllowedServiceCallDefinition(appointment));
        }

        /// <inheritdoc />
        public async Task<bool> IsCreateAppointmentAvailableAndAllowedAsync()
        {
            // Two separate callers are built from the same factory method. The first is used only
            // to ask whether the operation is available.
            bool available = await IsCreateAppointmentAllowedServiceCaller().IsAvailableAsync();

            // Execution is skipped when the operation is unavailable, so an unavailable service
            // yields false without any permission request.
            if (available)
            {
                // A fresh caller is executed, and its untyped result is cast to bool, replacing
                // the availability flag.
                available = (bool) await IsCreateAppointmentAllowedServiceCaller().ExecuteAsync();
            }

            // The result is true only when the operation is both available and allowed.
            return available;
        }

        #endregion
    }
}
