namespace ZenreNor.Mobile.Modules.Authentication.Publics.Repositories
{
	using System.Threading.Tasks;
	using ZenreNor.Mobile.Core.Data;
	using ZenreNor.Mobile.Core.Models.Authentication;
	using ZenreNor.Mobile.Modules.Authentication.Publics.Azure.AuthenticationMethods;
	using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;
	using ZenreNor.PlatformServices.Shared.Security;
	using ZenreNor.PlatformServices.Shared.Security.AuthenticationTokenProviders;

	/// <summary>
	/// Runs cloud sign-in against an enrollment and builds token reference callers.
	/// </summary>
	public interface IAzureAuthenticationRepository : IRepository
	{
		/// <summary>
		/// Gets the authentication state.
		/// </summary>
		/// <param name="authenticationMethod">The authentication method.</param>
		/// <param name="enrollment">The enrollment containing possible access and refresh tokens.</param>
		/// <returns>The authentication state.</returns>
		Task<IAuthenticationState> ExecuteAuthenticationAsync(IAzureAuthenticationMethod authenticationMethod, Enrollment enrollment);

		/// <summary>
		/// Builds a caller that fetches a token reference using the given token provider and
		/// request options.
		/// </summary>
		IServiceCaller<TokenReference> GetTokenReferenceServiceCaller(IAuthenticationTokenProvider tokenProvider, ISecurityTokenRequestOptionsProvider securityTokenRequestOptionsProvider);
	}
}
