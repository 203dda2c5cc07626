/*
 * Fetches the patient appointments that belong to one appointment for authorization. The
 * appointment's object id is captured at construction. On execution it is sent to
 * GetPatientAppointmentsForAuthorizationAsync together with query options from the patient
 * appointment authorization template and view. GetPatientLevelAppointmentsServiceCallDefinition
 * derives from this class and changes only the level.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <inheritdoc />
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.GetPatientAppointmentsForAuthorizationAsync))]
    internal class GetPatientAppointmentsServiceCallDefinition : HasCollectionServiceCallDefinition<IAgendaServiceAsync>
    {
        private readonly HiXObjectReference _appointmentId;

        /// <inheritdoc />
        [SuppressMessage("ReSharper", "RedundantNameQualifier")]
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Data;
        /// <inheritdoc />
        protected override string ResultClassId { get; } = ClassIds.Appointment;

        /// <summary>
        /// Initializes a new instance of <see cref="GetPatientAppointmentsServiceCallDefinition" />.
        /// </summary>
        /// <param name="appointment">The appointment for which to retrieve patient appointments.</param>
        public GetPatientAppointmentsServiceCallDefinition(IAppointmentBase appointment)
        {
            // Null-conditional: a null appointment yields a null id that is forwarded unchanged to
            // the service.
            _appointmentId = appointment?.ObjectId;
        }

        #region Overrides of HasObjectServiceCallDefinition<IAgendaServiceAsync>

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // SetPatientAppointmentAuthorizeValuesServiceCallDefinition uses the same template
            // when it writes authorization values, so reading and writing share one data shape.
            var serviceQueryOptions = CreateQueryOptions(context, DataTemplates.PatientAppointmentAuthorizationTemplate, Views.PatientAppointmentAuthorization, ServiceDataOptions.IncludeData);

            return GetService(context).GetPatientAppointmentsForAuthorizationAsync(_appointmentId, serviceQueryOptions);
        }

        #endregion
    }
}
