/*
 * Data-contract credentials combining a referral number with birth date and gender. BirthDate is a
 * non-nullable DateTime, so an unset value serializes as DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class ReferralAuthenticationCredentials
    {
        [DataMember]
        public string ReferralNumber { get; set; }

        [DataMember]
        public DateTime BirthDate { get; set; }

        [DataMember]
        public string Gender { get; set; }
    }
}
