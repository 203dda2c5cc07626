/*
 * Data-contract credentials pairing a patient id with a password, both plain strings.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class PatientAccountCredentials
    {
        [DataMember]
        public string PatientId { get; set; }

        [DataMember]
        public string Password { get; set; }
    }
}
