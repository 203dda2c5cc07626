namespace ZenreNor.PlatformServices.Authentication.Contracts
{
	/// <summary>
	/// Lets IRMA initialize requests report which kind of step they carry.
	/// </summary>
	public interface IIrmaRequest
	{
		/// <summary>
		/// Specifies the type of the initialize request.
		/// </summary>
		InitializeIrmaAuthenticationRequestType RequestType { get; }
	}
}
