/*
 * Abstract base for the four listed token types, holding an id and a validity window. The
 * KnownType list lets DataContractSerializer handle these subclasses where SecurityToken is the
 * declared type.
 */
namespace ZenreNor.PlatformServices.Shared.Tokens {
  using System;
  using System.Runtime.Serialization;

  using Security;

  [DataContract]
  [KnownType(typeof(InitHandshakeSecurityToken))]
  [KnownType(typeof(InitHandshakeSecurityTokenV2))]
  [KnownType(typeof(SecurityTokenServiceSecurityToken))]
  [KnownType(typeof(TokenReferenceSecurityToken))]
  [Serializable]
  public abstract class SecurityToken {
    protected SecurityToken() {
    }

    /// <summary>
    /// The short form gives a ten-minute window, e.g. 12:00:00 to 12:10:00.
    /// </summary>
    protected SecurityToken(string id, DateTime validFrom) : this(id, validFrom, validFrom.AddMinutes(10)) {
    }

    protected SecurityToken(string id, DateTime validFrom, DateTime validTo) {
      // Equal times pass; only an end before the start throws.
      if (validFrom > validTo) {
        throw new ArgumentOutOfRangeException("validTo", "validTo should be less than ValidFrom");
      }

      Id = id ?? throw new ArgumentNullException("id");
      ValidFrom = validFrom;
      ValidTo = validTo;
    }

    [DataMember]
    public string Id { get; private set; }

    [DataMember]
    public DateTime ValidFrom { get; private set; }

    [DataMember]
    public DateTime ValidTo { get; private set; }
  }
}
