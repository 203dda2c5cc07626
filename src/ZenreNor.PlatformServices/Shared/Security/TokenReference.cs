/*
 * Packs two salts, a token id, an expiry number and a signature into one comma-separated string
 * and parses it back. The text puts the second salt first, in the order salt2, tokenId, salt1,
 * expiration, signature. DecodeReference reads the parts in that same order.
 */
namespace ZenreNor.PlatformServices.Shared.Security {
  using System;
  using System.Globalization;
  using System.Runtime.Serialization;

  [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
  [Serializable]
  public sealed class TokenReference {
    private TokenReference() {
    }

    public TokenReference(byte[] salt1, byte[] salt2, string tokenId, long expiration, string signature) {
      var salt1Str = Convert.ToBase64String(salt1);
      var salt2Str = Convert.ToBase64String(salt2);
      Reference =
          salt2Str +
          "," +
          tokenId +
          "," +
          salt1Str +
          "," +
          expiration.ToString(CultureInfo.InvariantCulture) +
          "," +
          signature;
    }

    public TokenReference(string reference) {
      Reference = reference;
    }

    [DataMember]
    public string Reference { get; set; }

    public bool DecodeReference(out byte[] salt1, out byte[] salt2, out string tokenId, out long expiration, out string signature) {
      // The outputs are reset first, so a false return leaves the parts not yet reached at null or
      // -1.
      salt1 = salt2 = null;
      tokenId = signature = null;
      expiration = -1;
      if (String.IsNullOrEmpty(Reference)) return false;

      var parts = Reference.Split(',');
      // A comma inside the token id or signature adds parts, so such a reference fails to decode.
      if (parts.Length != 5) return false;

      try {
        salt2 = Convert.FromBase64String(parts[0]);
        salt1 = Convert.FromBase64String(parts[2]);
      } catch (Exception) {
        return false;
      }

      tokenId = parts[1];
      // Only an optional leading sign is allowed; the final check still rejects zero or negative
      // values.
      if (!Int64.TryParse(parts[3], NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out expiration))
        return false;
      signature = parts[4];

      // Empty salts, an empty id or signature, or a non-positive expiration give false even though
      // the outputs stay filled.
      return salt1 != null &&
             salt2 != null &&
             salt1.Length != 0 &&
             salt2.Length != 0 &&
             expiration > 0 &&
             !String.IsNullOrEmpty(tokenId) &&
             !String.IsNullOrEmpty(signature);
    }
  }
}
