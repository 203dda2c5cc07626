/*
 * Turns a raw token string into an ISecurityToken, using the given key and crypto service.
 */
using ZenreNor.PlatformServices.Component.Interface.Cryptography;

namespace ZenreNor.PlatformServices.Component.Interface.Tokens {
  public interface ITokenParserService {
    ISecurityToken ParseToken( string rawToken, ICryptographicKey tokenKey, ICryptoService cryptoService );
  }
}
