/*
 * Abstract base for temporary-account credentials that share a login code. The KnownType
 * attributes let a data-contract serializer restore either subclass through a base-typed member.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    [KnownType(typeof(TemporaryAccountPatientIdAuthenticationCredentials))]
    [KnownType(typeof(TemporaryAccountBirthdayGenderAuthenticationCredentials))]
    public abstract class TemporaryAccountAuthenticationCredentialsBase
    {
        [DataMember]
        public string LoginCode { get; set; }
    }
}
