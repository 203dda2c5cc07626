/*
 * Builds a service caller that asks whether the patient with the given id can be selected,
 * returning a selection status.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Patient.Contracts;

namespace ZenreNor.Mobile.Core.Repositories.Interfaces
{
    public interface IAuthorizationRepository : IRepository
    {
        IServiceCaller<CanSelectPatientStatus> CanSelectPatientServiceCaller(string patientId);
    }
}
