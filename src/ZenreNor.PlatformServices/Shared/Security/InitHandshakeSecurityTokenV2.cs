/*
 * Second form of the handshake token, which also binds its validity window into the signature.
 * CreateFromTokenProvider reads UtcNow once and sets the end ten minutes later. It signs the app
 * id, both timestamps, the version and a 32-byte random salt. It then passes the same two times to
 * the constructor, so ValidFrom and ValidTo equal what was signed.
 */
using ZenreNor.PlatformServices.Component.Interface.Cryptography;
using ZenreNor.PlatformServices.Shared.Tokens;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security
{
  [DataContract]
  [Serializable]
  public sealed class InitHandshakeSecurityTokenV2 : SecurityToken
  {
    public static InitHandshakeSecurityTokenV2 CreateFromTokenProvider(string appId, string appVersion, ICryptographicKey appKey)
    {
      // A single clock reading keeps the signed times and the stored ValidFrom and ValidTo
      // identical; two separate reads could differ.
      var now = DateTime.UtcNow;
      var validTo = now.AddMinutes(10);

      CreateTokenDataInternal(appId, appVersion, appKey, now, validTo, out string data, out string signature);

      return new InitHandshakeSecurityTokenV2(appId, appVersion, data, signature, Guid.NewGuid().ToString(), now, validTo);
    }

    InitHandshakeSecurityTokenV2() { }
    /// <summary>
    /// Unlike the first form, the window is passed explicitly to the three-argument base
    /// constructor instead of defaulting to ten minutes.
    /// </summary>
    public InitHandshakeSecurityTokenV2(string appId, string appVersion, string data, string signature, string id, DateTime validFrom, DateTime validTo) : base(id, validFrom, validTo)
    {
      if (string.IsNullOrEmpty(appId))
        throw new ArgumentNullException("appId");
      AppId = appId;
      AppVersion = appVersion;
      Data = data;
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

    static void CreateTokenDataInternal(string appId, string appVersion, ICryptographicKey appKey, DateTime validFrom, DateTime validTo, out string data, out string signature)
    {
      var randomSalt = CryptoServiceProvider.Instance.CryptographicBuffer.GenerateRandom(32);
      var appIdArray = PSEncodingHelper.UTF8.GetBytes(appId);
      // Unlike the first form, a null appVersion is not mapped to empty bytes and goes straight to
      // GetBytes.
      var appVersionArray = PSEncodingHelper.UTF8.GetBytes(appVersion);
      // Timestamps are signed as invariant-culture text, which shows whole seconds, so rebuilding
      // the signed bytes needs the same DateTime values formatted the same way.
      var validFromArray = PSEncodingHelper.UTF8.GetBytes(validFrom.ToString(CultureInfo.InvariantCulture));
      var validToArray = PSEncodingHelper.UTF8.GetBytes(validTo.ToString(CultureInfo.InvariantCulture));
      // The signing order is id, from, to, version, salt, which is not the order of the
      // properties.
      var signingBase = appIdArray.Concat(validFromArray).Concat(validToArray).Concat(appVersionArray).Concat(randomSalt).ToArray();
      var signingResult = CryptoServiceProvider.Instance.CryptographicEngine.Sign(appKey, signingBase);

      data = Convert.ToBase64String(randomSalt);
      signature = Convert.ToBase64String(signingResult);
    }
  }
}
