/*
 * Exposes whether the user is authenticated and why, an asynchronous authenticate step,
 * registration of an authentication method, and asynchronous session invalidation with an optional
 * reason.
 */
using ZenreNor.Mobile.Core.Authentication;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface IAuthenticationService
    {
        string AuthenticationReason { get; }

        bool IsAuthenticated { get; }

        Task AuthenticateAsync();

        void RegisterAuthenticationMethod(AuthenticationMethod authenticationMethod);

        Task InvalidateCurrentSessionAsync(string invalidationReason = "");
    }
}
