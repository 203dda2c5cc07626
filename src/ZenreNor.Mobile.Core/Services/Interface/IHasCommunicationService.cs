using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.PlatformServices.Client.Connectivity;
using ZenreNor.PlatformServices.Shared.Security;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Tokens are held per level. User, patient and service account tokens each have their own
    /// setter, and user and patient tokens can be cancelled separately. Emergency access to a
    /// patient token requires a reason. SecurityTokenInvalidatedEvent signals that the token in use
    /// is no longer valid.
    /// </summary>
    public interface IHasCommunicationService
    {
        /// <summary>
        /// Is fired once the security token that is in use, is no longer valid (likely due to a password change).
        /// </summary>
        event EventHandler SecurityTokenInvalidatedEvent;

        /// <summary>
        /// Initializes a connection to the supplied connection information.
        /// </summary>
        /// <param name="connectionInfo"> Information about the currently active connection.</param>
        /// <returns></returns>
        Task InitializeConnectionAsync(ZenreNor.Mobile.Core.Models.ConnectionInfo connectionInfo);

        /// <summary>
        /// Closes a previously defined and used connection.
        /// </summary>
        void CloseConnection();

        Task<bool> IsUserTokenExpiredAsync();

        Task<bool> GetPatientSecurityTokenAsync(string patientId);

        Task<bool> GetEmergencyPatientSecurityTokenAsync(string patientId, string reason);

        Task CancelPatientTokenAsync();

        Task CancelUserTokenAsync();

        Task SetUserTokenAsync(TokenReference token);

        Task SetPatientTokenAsync(TokenReference token);

        Task SetServiceAccountTokenAsync(TokenReference token);

        ClientActionHelperConnectionProvider ConnectionProvider { get; }

        ServiceAccountTokenProvider ServiceAccountTokenProvider { get; }

        bool IsInitialized { get; }
    }
}
