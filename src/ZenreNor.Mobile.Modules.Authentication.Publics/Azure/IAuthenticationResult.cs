namespace ZenreNor.Mobile.Modules.Authentication.Publics.Azure
{
	using ZenreNor.Mobile.Core.Models.Authentication;

	/// <summary>
	/// Common result shape of a sign-in, exposing only its resulting state.
	/// </summary>
	public interface IAuthenticationResult
	{
		/// <summary>
		/// Gets the authentication state.
		/// </summary>
		IAuthenticationState AuthenticationState { get; }
	}
}
