namespace ZenreNor.PlatformServices.Authentication.Contracts
{
	/// <summary>
	/// Lets OAuth2 initialize requests report which kind of step they carry.
	/// </summary>
	public interface IOAuth2Request
	{
		/// <summary>
		/// Specifies the type of the initialize request.
		/// </summary>
		InitializeOAuth2AuthenticationRequestType RequestType { get; }
	}
}
