/*
 * Security token that wraps a required TokenReference. The token id defaults to a new GUID string,
 * and through the base class it is valid for ten minutes from UtcNow at construction.
 */
namespace ZenreNor.PlatformServices.Shared.Security {
  using System;
  using System.Runtime.Serialization;

  using ZenreNor.PlatformServices.Shared.Tokens;

  [DataContract]
  [Serializable]
  public sealed class TokenReferenceSecurityToken : SecurityToken {
    public TokenReferenceSecurityToken(TokenReference tokenReference) : this(tokenReference, Guid.NewGuid().ToString()) {
    }

    private TokenReferenceSecurityToken() {}

    public TokenReferenceSecurityToken(TokenReference tokenReference, string id) : base(id, System.DateTime.UtcNow) {
      TokenReference = tokenReference ?? throw new ArgumentNullException("tokenReference");
    }

    [DataMember]
    public TokenReference TokenReference { get; private set; }
  }
}
