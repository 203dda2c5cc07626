/*
 * Describes one collection call that asks the appointment service for the patient appointments
 * inside a single group appointment, returned as plan objects of class RP_PLANOBJECT. The
 * constructor captures the group's object id, and each execution sends it with query options built
 * from the PatientAppointmentsInGroupTemplate template and view.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.ResourcePlanning.Constants;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.ResourcePlanning
{
    [RequiresHasOperation(typeof(IAppointmentServiceAsync), "GetPatientAppointmentsInGroupAsPlanObjectAsync")]
    [RequiresHasDataTemplate("PatientAppointmentsInGroupTemplate")]
    public class GetPatientAppointmentsInGroupAsPlanObjectServiceCallDefinition : HasCollectionServiceCallDefinition<IAppointmentServiceAsync>
    {
        /// <summary>
        /// Only the group appointment's object id is kept, not the model passed to the constructor.
        /// </summary>
        private readonly HiXObjectReference _groupAppointmentId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClientActionHelperLevel1;

        protected override string ResultClassId { get; } = "RP_PLANOBJECT";

        /// <summary>
        /// The model is dereferenced directly, so a null argument throws NullReferenceException
        /// here.
        /// </summary>
        public GetPatientAppointmentsInGroupAsPlanObjectServiceCallDefinition(IObjectModel groupAppointmentId) => _groupAppointmentId = groupAppointmentId.ObjectId;

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The template named here is the one the class attribute requires; MDC data is
            // excluded from the request.
            var options = CreateQueryOptions(context, "PatientAppointmentsInGroupTemplate", Views.PatientAppointmentsInGroup, ServiceDataOptions.Excluding_MDC);
            return GetService(context).GetPatientAppointmentsInGroupAsPlanObjectAsync(_groupAppointmentId, options);
        }
    }
}
