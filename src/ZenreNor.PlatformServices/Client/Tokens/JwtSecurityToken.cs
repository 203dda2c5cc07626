namespace ZenreNor.PlatformServices.Client.Tokens
{
    using System;
    using System.Collections.Generic;

    using ZenreNor.PlatformServices.Component.Interface.Tokens;

    /// <summary>
    /// Represents a JSON web token with claims.
    /// </summary>
    public sealed class JwtSecurityToken : ISecurityToken
    {
        /// <summary>
        /// The lists passed in are stored as given, not copied, so later changes by the caller show
        /// up in Claims and Audiences.
        /// </summary>
        List<Claim> _claims;
        List<Uri> _audiences;

        /// <summary>
        /// Initializes a new instance of a <see cref="JwtSecurityToken"/> object.
        /// </summary>
        /// <param name="identity">Identity of the token.</param>
        /// <param name="claims">Claims to be stored.</param>
        /// <param name="issuer">Issuer which created the token</param>
        /// <param name="validFrom">This token is valid starting from this timestamp.</param>
        /// <param name="validTo">This token is no longer valid after this timestamp.</param>
        /// <param name="audiences">Allowed audiences.</param>
        public JwtSecurityToken(string identity, List<Claim> claims, string issuer, long validFrom, long validTo, List<Uri> audiences)
        {
            // No argument is checked; a null claims list makes GetClaim and GetClaimValue throw
            // NullReferenceException.
            this._claims = claims;
            Identity = identity;
            Issuer = issuer;
            this.ValidFrom = validFrom;
            this.ValidTo = validTo;
            this._audiences = audiences;
        }

        /// <summary>
        /// Gets the security token identity.
        /// </summary>
        /// <value>The identity.</value>
        public string Identity { get; private set; }

        /// <summary>
        /// Gets the issuer which created the token.
        /// </summary>
        /// <value>The issuer.</value>
        public string Issuer { get; private set; }

        /// <summary>
        /// Gets a time stamp that specifies when this token becomes valid.
        /// </summary>
        /// <value>The instant when the token becomes valid.</value>
        public long ValidFrom { get; private set; }

        /// <summary>
        /// Gets a time stamp that specifies when this token expires.
        /// </summary>
        /// <value>The instant when the token expires.</value>
        public long ValidTo { get; private set; }

        /// <summary>
        /// Gets the audience of this token.
        /// </summary>
        /// <value>The token's audience.</value>
        public IEnumerable<Uri> Audiences { get { return _audiences; } }

        /// <summary>
        /// Gets the claims of this token.
        /// </summary>
        /// <value>The claims.</value>
        public IEnumerable<Claim> Claims { get { return _claims; } }

        /// <summary>
        /// Finds the claim with a given type.
        /// </summary>
        /// <param name="claimType">Claim type.</param>
        /// <returns>Claim.</returns>
        public Claim GetClaim(string claimType)
        {
            // Returns the first match in list order; when a claim type appears more than once,
            // later entries are never returned.
            foreach (Claim clm in _claims)
            {
                // Matching is ordinal and case-sensitive, so "Role" and "role" are different claim
                // types.
                if (string.Equals(clm.ClaimType, claimType, StringComparison.Ordinal))
                {
                    return clm;
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the claim value with a given type.
        /// </summary>
        /// <param name="claimType">Claim type.</param>
        /// <returns>Claim value.</returns>
        public string GetClaimValue(string claimType)
        {
            // Returns null both when no claim matches and when the matching claim's Value is null;
            // callers cannot tell the two apart.
            foreach (Claim clm in _claims)
            {
                if (string.Equals(clm.ClaimType, claimType, StringComparison.Ordinal))
                {
                    return clm.Value;
                }
            }

            return null;
        }
    }
}
