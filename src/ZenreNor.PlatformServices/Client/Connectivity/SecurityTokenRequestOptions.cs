using System;
using System.Collections.Generic;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// Collection of options for a request to retrieve a security token.
    /// </summary>
    /// <remarks>
    /// All properties are mutable since they are only used as input for the request.
    /// </remarks>
    public sealed class SecurityTokenRequestOptions
    {
        /// <summary>
        /// The ZenreNor Root Thumbprint for the recent Nov 2018 intermediate certificate for Symantec EV certificates.
        /// </summary>
        public const string ZenreNorRootThumbprint1 = "354b78503437d30d2748d904c91acfdf5b603f49";

        /// <summary>
        /// The ZenreNor Root Thumbprint for the Old 2005 intermediate certificate for thawte certificates.
        /// </summary>
        public const string ZenreNorRootThumbprint2 = "03666eb74e84942b5c746ce4c7d6bf0ec5cb62a9";

        /// <summary>
        /// Indicates the type of security token.
        /// </summary>
        public string TokenType { get; set; }

        /// <summary>
        /// Indicates the ID of the requesting application.
        /// </summary>
        public string AppId { get; set; }

        /// <summary>
        /// Indicates the version of the requesting application.
        /// </summary>
        public string AppVersion { get; set; }

        /// <summary>
        /// Indicates the asymmetric key of the requesting application. Must be a private key.
        /// </summary>
        public ICryptographicKey AppKey { get; set; }

        /// <summary>
        /// Indicates the code signing certificate of the Security Token Service. Can be found in the farm in C:\Plugins\ZenreNor.PlatformServices.SecurityTokenService.
        /// </summary>
        public ICryptographicKey SecurityTokenServiceId { get; set; }

        /// <summary>
        /// Indicates the audience of the security token.
        /// </summary>
        public Uri AudienceUrl { get; set; }

        /// <summary>
        /// Root CA Thumbprints to validate against the thumbprints in the certificate of the received security token.
        /// </summary>
        /// <remarks>
        /// Leave empty to disable this additional check.
        /// </remarks>
        public HashSet<string> ValidateRootThumbprintForRetrievedCertificates { get; } =
                new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    }
}
