using ZenreNor.Mobile.Core.Data;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Client.Connectivity;
using ZenreNor.PlatformServices.Shared.Security;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Client action helpers exist per level: unauthenticated, authenticated and patient.
    /// GetClientActionHelper picks one by level for callers that do not need a specific level.
    /// </summary>
    internal interface IInternalHasCommunicationService
    {
        ISecurityTokenRequestOptionsProvider SecurityTokenRequestOptionsProvider { get; }

        ClientActionHelper UnauthenticatedClientActionHelper { get; }

        ClientActionHelper AuthenticatedClientActionHelper { get; }

        ClientActionHelper PatientClientActionHelper { get; }
        string UserTokenId { get; }

        /// <summary>
        /// Builds a patient helper from the patient ID and its authentication settings.
        /// </summary>
        Task<ClientActionHelper> CreatePatientClientActionHelperAsync(string patientId, PatientAuthenticationSettings settings);

        /// <summary>
        /// Provides a <see cref="ClientActionHelper"/> for the provided level.
        /// Useful if a client action helper is needed but the explicit level in not required.
        /// </summary>
        ClientActionHelper GetClientActionHelper(ClientActionHelperLevel level);

        string GetTokenInfo(TokenReference token);
    }
}
