/*
 * Builds a signed handshake token. CreateFromTokenProvider draws a 32-byte random salt and signs
 * the UTF-8 app id, app version and salt with the app key. It stores the salt and signature as
 * Base64 next to the plain id and version. The two-argument SecurityToken constructor makes the
 * token valid for ten minutes from creation.
 */
namespace ZenreNor.PlatformServices.Shared.Security {
  using System;
  using System.Linq;
  using System.Runtime.Serialization;

  using ZenreNor.PlatformServices.Component.Interface.Cryptography;
  using ZenreNor.PlatformServices.Shared.Tokens;
  using ZenreNor.PlatformServices.Shared.Utilities;

  [DataContract]
  [Serializable]
  public sealed class InitHandshakeSecurityToken : SecurityToken {
    /// <summary>
    /// The signed bytes can only be rebuilt from AppId, AppVersion and the decoded Data together,
    /// so all three travel in the token; the token id is a fresh GUID string.
    /// </summary>
    public static InitHandshakeSecurityToken CreateFromTokenProvider(string appId, string appVersion, ICryptographicKey appKey) {
      string data, signature;

      CreateTokenDataInternal(appId, appVersion, appKey, out data, out signature);

      return new InitHandshakeSecurityToken(appId, appVersion, data, signature);
    }

    InitHandshakeSecurityToken() {
    }

    public InitHandshakeSecurityToken(string appId, string appVersion, string data, string signature)
      : this(appId, appVersion, data, signature, Guid.NewGuid().ToString()) {
    }

    public InitHandshakeSecurityToken(string appId, string appVersion, string data, string signature, string id)
      : base(id, DateTime.UtcNow) {
      // Only the app id is checked; a null or empty version, data or signature is stored as given.
      if (string.IsNullOrEmpty(appId))
        throw new ArgumentNullException("appId");
      AppId = appId;
      AppVersion = appVersion;
      this.Data = data;
      Signature = signature;
    }

    [DataMember]
    public string AppId { get; private set; }

    [DataMember]
    public string AppVersion { get; private set; }

    [DataMember]
    public string Data { get; private set; }

    [DataMember]
    public string Signature { get; private set; }

    static void CreateTokenDataInternal(string appId, string appVersion, ICryptographicKey appKey, out string data,
      out string signature) {
      var randomSalt = CryptoServiceProvider.Instance.CryptographicBuffer.GenerateRandom(32);
      var appIdArray = PSEncodingHelper.UTF8.GetBytes(appId);
      // A null version adds no bytes, so it signs exactly like an empty string.
      var appVersionArray = null == appVersion ? new byte[0] : PSEncodingHelper.UTF8.GetBytes(appVersion);
      // The parts are joined with no lengths or separators, so id "ab" with version "c" yields the
      // same leading bytes as id "a" with version "bc".
      var signingBase = appIdArray.Concat(appVersionArray).Concat(randomSalt).ToArray();
      var signingResult = CryptoServiceProvider.Instance.CryptographicEngine.Sign(appKey, signingBase);

      // Data holds only the salt; the signature covers the id, the version and the salt.
      data = Convert.ToBase64String(randomSalt);
      signature = Convert.ToBase64String(signingResult);
    }
  }
}
