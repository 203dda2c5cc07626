/*
 * Data-contract credentials with short wire names: enrollmentId, sig for the signature and iat for
 * the issued-at time.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class CarePortalAppAuthenticationCredentials
    {
        /// <summary>
        /// Serialized under the given names rather than the property names.
        /// </summary>
        [DataMember(Name = "enrollmentId")]
        public string EnrollmentId { get; set; }

        [DataMember(Name = "sig")]
        public string Signature { get; set; }

        [DataMember(Name = "iat")]
        public long IssuedAtTime { get; set; }
    }
}
