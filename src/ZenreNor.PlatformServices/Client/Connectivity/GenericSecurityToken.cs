using System;
using System.Collections.Generic;
using ZenreNor.PlatformServices.Component.Interface.Tokens;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// Default implementation of the <see cref="ISecurityToken"/> interface.
    /// </summary>
    /// <seealso cref="ZenreNor.PlatformServices.Component.Interface.Tokens.ISecurityToken" />
    public sealed class GenericSecurityToken : ISecurityToken
    {
        /// <summary>
        /// The caller's list is used directly, not copied. Later changes to that list show up in
        /// Claims and in lookups, and a null list makes the lookups throw.
        /// </summary>
        private readonly List<Claim> _claims;

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericSecurityToken"/> class.
        /// </summary>
        /// <param name="claims">The claims.</param>
        public GenericSecurityToken(List<Claim> claims)
        {
            _claims = claims;
        }

        /// <summary>
        /// Gets the claims.
        /// </summary>
        /// <value>
        /// The claims.
        /// </value>
        public IEnumerable<Claim> Claims => _claims;

        /// <summary>
        /// Gets a claim by type.
        /// </summary>
        /// <param name="claimType">Type of the claim.</param>
        /// <returns>The claim or null.</returns>
        public Claim GetClaim(string claimType)
        {
            foreach (Claim claim in _claims)
            {
                // Matching is case-sensitive. When claim types repeat, the first match in list
                // order wins.
                if (string.Equals(claim.ClaimType, claimType, StringComparison.Ordinal))
                    return claim;
            }

            // A missing claim gives null rather than an exception.
            return null;
        }

        /// <summary>
        /// Gets the value of a claim by type.
        /// </summary>
        /// <param name="claimType">Type of the claim.</param>
        /// <returns>The value or null.</returns>
        public string GetClaimValue(string claimType)
        {
            foreach (Claim claim in _claims)
            {
                // Same first-match, ordinal rule as GetClaim. A null result means either that no
                // claim matched or that the matching claim's value is null.
                if (string.Equals(claim.ClaimType, claimType, StringComparison.Ordinal))
                    return claim.Value;
            }

            return null;
        }
    }
}
