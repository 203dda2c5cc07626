using System.Collections.Generic;

namespace ZenreNor.PlatformServices.Component.Interface.Tokens {
  /// <summary>
  /// Represents a deserialized token.
  /// </summary>
  public interface ISecurityToken {
    /// <summary>
    /// Gets all <see cref="Claim"/> instances, which where included within this token.
    /// </summary>
    IEnumerable< Claim > Claims { get; }

    /// <summary>
    /// Looks up a single claim by its type.
    /// </summary>
    Claim GetClaim( string claimType );

    /// <summary>
    /// Gives just the value of the claim of that type.
    /// </summary>
    string GetClaimValue( string claimType );
  }
}
