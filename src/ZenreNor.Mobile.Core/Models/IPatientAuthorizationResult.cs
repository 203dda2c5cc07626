using ZenreNor.PlatformServices.Patient.Contracts;

namespace ZenreNor.Mobile.Core.Models
{
    /// <summary>
    /// Interface contains the result of the patient authorization.
    /// </summary>
    public interface IPatientAuthorizationResult
    {
        /// <summary>
        /// The indicator if the selection of the patient if authorized by the backend.
        /// </summary>
        bool IsAuthorized { get; }

        /// <summary>
        /// The result of the selecting patient, a cancel or not authorized event or succes.
        /// </summary>
        CanSelectPatientStatus? CanSelectPatientStatus { get; }
    }
}
