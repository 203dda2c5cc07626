/*
 * Builds the service caller that asks whether a patient may be selected. The patient id is wrapped
 * in an object reference with a fixed class id.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Repositories.Interfaces;
using ZenreNor.Mobile.Core.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Patient.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Repositories
{
    /// <inheritdoc />
    internal class PatientAuthorizationRepository : Repository, IAuthorizationRepository
    {
        /// <summary>
        /// Paired with the patient id to form the HiXObjectReference sent to the service.
        /// </summary>
        private const string PatientClassId = "PATIENT_PATIENT";

        /// <inheritdoc />
        public IServiceCaller<CanSelectPatientStatus> CanSelectPatientServiceCaller(string patientId)
        {
            var definition = new CanSelectPatientServiceCallDefinition(
                new HiXObjectReference(PatientClassId, patientId));

            return Factory.CreateServiceCaller(definition);
        }
    }
}
