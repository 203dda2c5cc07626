/*
 * Immutable result of a patient authorization check; CanSelectPatientStatus stays null unless the
 * caller supplies it.
 */
using ZenreNor.PlatformServices.Patient.Contracts;

namespace ZenreNor.Mobile.Core.Models
{
    internal class PatientAuthorizationResult : IPatientAuthorizationResult
    {
        public bool IsAuthorized { get; private set; }

        public CanSelectPatientStatus? CanSelectPatientStatus { get; private set; }

        public PatientAuthorizationResult(bool isAuthorized, CanSelectPatientStatus? canSelectPatientStatus = null)
        {
            IsAuthorized = isAuthorized;
            CanSelectPatientStatus = canSelectPatientStatus;
        }
    }
}
