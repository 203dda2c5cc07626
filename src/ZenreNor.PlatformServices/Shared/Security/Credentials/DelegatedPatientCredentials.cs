/*
 * Data-contract credentials pairing a token reference with a patient id for delegated patient
 * access.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class DelegatedPatientCredentials
    {
        [DataMember]
        public string TokenReference { get; set; }
        [DataMember]
        public string PatientId { get; set; }
    }
}
