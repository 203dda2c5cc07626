/*
 * Builds the token sent after a handshake. The credentials are encrypted with an AES-CBC key made
 * from the handshake secret. They are packed with lengths, the salt and the client public key into
 * a Base64 AuthData blob. A signature with the app key covers the same pieces in a different
 * order, plus the app id, server challenge and session id. The session id also travels in clear,
 * and the token is valid for ten minutes from creation.
 */
namespace ZenreNor.PlatformServices.Shared.Security {
  using System;
  using System.Linq;
  using System.Runtime.Serialization;

  using AuthenticationTokenProviders;
  using ZenreNor.PlatformServices.Component.Interface.Cryptography;
  using ZenreNor.PlatformServices.Shared.Tokens;
  using ZenreNor.PlatformServices.Shared.Utilities;

  [DataContract]
  [Serializable]
  public sealed class SecurityTokenServiceSecurityToken : SecurityToken {
    public static SecurityTokenServiceSecurityToken CreateFromTokenProvider(string appId,
                                                                            ICryptographicKey appKey,
                                                                            AuthenticationHandshakeData handshake,
                                                                            AuthenticationMethodCredentials credentials) {
      string authData, signature;

      CreateTokenDataInternal(appId, appKey, handshake, credentials, out authData, out signature);

      // The session id comes from the handshake data, and the token id is a new GUID string.
      return new SecurityTokenServiceSecurityToken(appId, handshake.SessionId, authData, signature, Guid.NewGuid().ToString());
    }

    SecurityTokenServiceSecurityToken() {}

    public SecurityTokenServiceSecurityToken(string appId,
                                             string sessionId,
                                             string authData,
                                             string signature,
                                             string id) : base(id, DateTime.UtcNow) {
      if (string.IsNullOrEmpty(appId))
        throw new ArgumentNullException("appId");
      AppId = appId;
      SessionId = sessionId;
      AuthData = authData;
      Signature = signature;
    }

    [DataMember]
    public string AppId { get; private set; }

    [DataMember]
    public string SessionId { get; private set; }

    [DataMember]
    public string AuthData { get; private set; }

    [DataMember]
    public string Signature { get; private set; }

    static void CreateTokenDataInternal(string appId,
                                        ICryptographicKey appKey,
                                        AuthenticationHandshakeData handshake,
                                        AuthenticationMethodCredentials credentials,
                                        out string authData,
                                        out string signature) {
      // Sixteen bytes match the AES block size; the salt is passed to Encrypt with the credentials
      // and is also carried in AuthData and signed.
      var randomSalt = CryptoServiceProvider.Instance.CryptographicBuffer.GenerateRandom(16);

      // authData
      var authDataLength = BitConverter.GetBytes(randomSalt.Length);
      // authDataLength holds the salt length, 16, not the AuthData length; lengths are always
      // written as 4-byte little-endian, e.g. 10 00 00 00, so the reversal runs only on big-endian
      // hosts.
      if (!BitConverter.IsLittleEndian)
        authDataLength = Enumerable.Reverse(authDataLength).ToArray();
      // This is the character count of the method name, not its UTF-8 byte count; they agree for
      // ASCII, e.g. "Basic" gives 05 00 00 00.
      var credentialsLength = BitConverter.GetBytes(credentials.AuthenticationMethod.Length);
      if (!BitConverter.IsLittleEndian)
        credentialsLength = Enumerable.Reverse(credentialsLength).ToArray();
      // ClientPublicKey is a byte array, so this length is in bytes.
      var keyLength = BitConverter.GetBytes(handshake.ClientPublicKey.Length);
      if (!BitConverter.IsLittleEndian)
        keyLength = Enumerable.Reverse(keyLength).ToArray();
      var authentication = PSEncodingHelper.UTF8.GetBytes(credentials.AuthenticationMethod);
      var serializedCredentials = PSEncodingHelper.UTF8.GetBytes(credentials.SerializedCredentials);
      var sessionId = PSEncodingHelper.UTF8.GetBytes(handshake.SessionId);
      var applicationId = PSEncodingHelper.UTF8.GetBytes(appId);

      // The key is built from the handshake secret, so decrypting the credentials needs the same
      // secret.
      var symmetricKey = CryptoServiceProvider.Instance.OpenSymmetricAlgorithm(SymmetricAlgorithmNames.AesCbcPkcs7).CreateSymmetricKey(handshake.Secret);
      // The ciphertext replaces the plain credential bytes before both the signature and AuthData
      // are built, so neither contains the credentials in clear.
      serializedCredentials = CryptoServiceProvider.Instance.CryptographicEngine.Encrypt(symmetricKey, serializedCredentials, randomSalt);

      // The signing order interleaves the lengths with other fields and differs from the AuthData
      // layout, so a verifier must rebuild exactly this sequence.
      var signingBase =
        applicationId.Concat(handshake.ServerChallenge)
          .Concat(credentialsLength)
          .Concat(handshake.ClientPublicKey)
          .Concat(authDataLength)
          .Concat(authentication)
          .Concat(serializedCredentials)
          .Concat(randomSalt)
          .Concat(keyLength)
          .Concat(sessionId)
          .ToArray();
      var signingResult = CryptoServiceProvider.Instance.CryptographicEngine.Sign(appKey, signingBase);

      // AuthData layout: salt length, method length and key length (4 bytes each), then the method
      // name, salt, public key and ciphertext; the ciphertext length is not stored, so it runs to
      // the end.
      authData = Convert.ToBase64String(
        authDataLength.Concat(credentialsLength)
          .Concat(keyLength)
          .Concat(authentication)
          .Concat(randomSalt)
          .Concat(handshake.ClientPublicKey)
          .Concat(serializedCredentials)
          .ToArray());
      signature = Convert.ToBase64String(signingResult);
    }
  }
}
