/*
 * Mutable holder for one authentication handshake: session id, secret, both challenges, the client
 * public key and the token service key, passed into token creation.
 */
using ZenreNor.PlatformServices.Component.Interface.Cryptography;

namespace ZenreNor.PlatformServices.Shared.Security.AuthenticationTokenProviders
{
    public class AuthenticationHandshakeData
    {
        public string SessionId { get; set; }
        public byte[] Secret { get; set; }
        public byte[] ServerChallenge { get; set; }
        public byte[] ClientChallenge { get; set; }
        public byte[] ClientPublicKey { get; set; }
        public ICryptographicKey SecurityTokenServiceKey { get; set; }
    }
}
