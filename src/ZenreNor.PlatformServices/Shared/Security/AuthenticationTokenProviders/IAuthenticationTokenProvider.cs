/*
 * Contract for a token source. GetToken takes an app id, its key, the handshake data and JSON
 * settings, and AuthenticationMethodId names the method the provider serves.
 */
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;

namespace ZenreNor.PlatformServices.Shared.Security.AuthenticationTokenProviders
{
	public interface IAuthenticationTokenProvider
	{
		SecurityTokenServiceSecurityToken GetToken(string appId, ICryptographicKey appKey, AuthenticationHandshakeData handshake, CSJsonSerializerSettings serializerSettings, CSJsonWriterSettings writerSettings);
		string AuthenticationMethodId { get; }
	}
}
