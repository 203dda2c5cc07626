/*
 * Lists OAuth2 logout modes: none, front channel GET or POST, back channel.
 */
namespace ZenreNor.PlatformServices.Authentication.Contracts
{
	public enum Oauth2LogoutMode
	{
		None,
		FrontChannelGet,
		FrontChannelPost,
		BackChannel
	}
}
