using System.Diagnostics;

namespace ZenreNor.PlatformServices.Component.Interface.Tokens {
  /// <summary>
  /// Represents a <i>Claim</i> included in a WIF Service Token.
  /// </summary>
  [DebuggerDisplay("{ClaimType}: {Value}")]
  public sealed class Claim {
    /// <summary>
    /// Creates a new <see cref="Claim"/> instance.
    /// </summary>
    /// <param name="type">The type of claim.</param>
    /// <param name="value">The value of the claim.</param>
    public Claim( string type, string value ) {
      // Neither argument is checked, so a claim may carry a null type or value; both stay settable
      // after construction.
      ClaimType = type;
      Value = value;
    }

    /// <summary>
    /// The type of claim.
    /// </summary>
    public string ClaimType { get; set; }

    /// <summary>
    /// The value of the claim.
    /// </summary>
    public string Value { get; set; }
  }
}
