/*
 * Lists the request kinds exposed through IIrmaRequest.RequestType.
 */
namespace ZenreNor.PlatformServices.Authentication.Contracts
{
	public enum InitializeIrmaAuthenticationRequestType
	{
		SessionRequest,
		SessionStatus,
		ResultJwt
	}
}
