/*
 * Data-contract credentials naming a token reference and patient id, with possibly null emergency
 * breakthrough settings; SelectPatientAuthenticationTokenProvider serializes them.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class SelectPatientCredentials
    {
        [DataMember]
        public string TokenReference { get; set; }
        [DataMember]
        public string PatientId { get; set; }
        [DataMember]
        public EmergencyBreakthroughSettings EmergencyBreakthroughSettings { get; set; }
    }
}
