using System.Threading;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.PlatformServices.Patient.Contracts;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Holds the selected patient and whether the user is authorized for that patient.
    /// </summary>
    public interface IPatientAuthorizationService
    {
        /// <summary>
        /// Raised when IsAuthorized changes, for instance after ClearAuthorizationAsync.
        /// </summary>
        event AsyncEventHandler<AuthorizationChangedEventArgs> IsAuthorizedChanged;

        Task ClearAuthorizationAsync();

        bool IsAuthorized { get; }

        event AsyncEventHandler<ObjectChangedEventArgs<IPatientInfo>> PatientChanged;

        IPatientInfo Patient { get; }

        /// <summary>
        /// Selects the patient without security check.
        /// </summary>
        /// <param name="patient">The patient.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="context">The service call context.</param>
        /// <returns>Returns <c>true</c> when the patient has been selected. Otherwise <c>false</c>.</returns>
        Task<bool> SetPatientAsync(IPatientInfo patient, CancellationToken cancellationToken = default(CancellationToken), ServiceCallContext context = null);

        /// <summary>
        /// Unlike SetPatientAsync, this overload runs the access check before the patient counts as
        /// authorized.
        /// </summary>
        Task<bool> AuthorizeForPatientAsync(IPatientInfo patient, ServiceCallContext context = null);

        /// <summary>
        /// Looks up the patient by number and returns a result object rather than a plain flag, so
        /// a caller can tell why access was refused.
        /// </summary>
        Task<IPatientAuthorizationResult> AuthorizeForPatientAsync(string patientNumber, ServiceCallContext context = null);

        /// <summary>
        /// Queries the HiX server for whether or not a patient can be selected with the given patient id access.
        /// When the selection is possible, the patient will be assigned to the AuthorizationService. Afterwards
        /// the security check will be performed to determine the authorization of the HiX user per resource.
        /// </summary>
        /// <param name="patientNumber">The patient number.</param>
        /// <param name="selectPatientStatus">The selection patient status.</param>
        /// <returns>Returns the <see cref="IPatientAuthorizationResult"/> that specifies whether or not a patient can be authorized and selected.</returns>
        Task<IPatientAuthorizationResult> AuthorizeForPatientAsync(string patientNumber, CanSelectPatientStatus selectPatientStatus);
    }
}
