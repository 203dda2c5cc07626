/*
 * Temporary-account credentials that add gender and birth date to the inherited login code; an
 * unset BirthDate serializes as DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class TemporaryAccountBirthdayGenderAuthenticationCredentials : TemporaryAccountAuthenticationCredentialsBase
    {
        [DataMember]
        public string Gender { get; set; }

        [DataMember]
        public DateTime BirthDate { get; set; }
    }
}
