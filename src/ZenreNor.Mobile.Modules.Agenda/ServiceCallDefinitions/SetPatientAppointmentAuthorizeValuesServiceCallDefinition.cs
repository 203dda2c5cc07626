/*
 * Writes the authorization values of one patient appointment back through the agenda service and
 * returns the updated appointment object. The constructor reduces each model argument to its
 * object id. The call sends the appointment, DBC, requesting physician and not-completed reason
 * ids together with view options from the patient appointment authorization template. Data access
 * is declared read-write.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <inheritdoc />
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.SetPatientAuthorizationValuesAsync))]
    public class SetPatientAppointmentAuthorizeValuesServiceCallDefinition : HasObjectServiceCallDefinition<IAgendaServiceAsync>
    {
        private readonly HiXObjectReference _patientAppointmentId;
        private readonly HiXObjectReference _dbcId;
        private readonly HiXObjectReference _requestingPhysicianId;
        /// <summary>
        /// Stays null whenever the appointment is marked complete, so no reason is sent in that
        /// case.
        /// </summary>
        private readonly HiXObjectReference _notCompletedReasonId;

        /// <inheritdoc />
        [SuppressMessage("ReSharper", "RedundantNameQualifier")]
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Exchange;
        /// <inheritdoc />
        protected override string ResultClassId => ClassIds.Appointment;
        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWriteAccess;

        /// <summary>
        /// Initializes a new instance of <see cref="SetPatientAppointmentAuthorizeValuesServiceCallDefinition" />.
        /// </summary>
        /// <param name="patientAppointment">The appointment for which to set the values.</param>
        /// <param name="dbc">The dbc that's set</param>
        /// <param name="requestingPhysician">The requesting physician for which to set the values.</param>
        /// <param name="isComplete">Is the appointment set to complete.</param>
        /// <param name="notCompletedReason">The reason why the appointment isn't completed.</param>
        public SetPatientAppointmentAuthorizeValuesServiceCallDefinition(IAuthorizationPatientAppointment patientAppointment, IObjectModel dbc, IPhysician requestingPhysician, bool isComplete, ICancellationReason notCompletedReason)
        {
            // Each id uses a null-conditional read, so a null model becomes a null id in the
            // request instead of an exception here.
            _patientAppointmentId = patientAppointment?.ObjectId;
            _dbcId = dbc?.ObjectId;
            _requestingPhysicianId = requestingPhysician?.ObjectId;
            // Only an incomplete appointment records a reason. With isComplete true and a reason
            // passed, the reason is dropped; with isComplete false and a null reason, the id stays
            // null as well.
            if (!isComplete) _notCompletedReasonId = notCompletedReason?.ObjectId;
        }

        #region Overrides of HasObjectServiceCallDefinition<IAgendaServiceAsync>

        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // View options match the single-object result; only the template is given and no view
            // name is passed.
            var serviceViewOptions = CreateViewOptions(context, DataTemplates.PatientAppointmentAuthorizationTemplate, null, ServiceDataOptions.IncludeData);

            return GetService(context).SetPatientAuthorizationValuesAsync(_patientAppointmentId, _dbcId, _requestingPhysicianId, _notCompletedReasonId, serviceViewOptions);
        }

        #endregion
    }
}
