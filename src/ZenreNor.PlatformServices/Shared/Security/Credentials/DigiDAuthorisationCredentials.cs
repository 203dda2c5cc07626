/*
 * Data-contract credentials with the same shape as the delegated patient form: a token reference
 * and a patient id.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class DigiDAuthorisationCredentials
    {
        [DataMember]
        public string TokenReference { get; set; }
        [DataMember]
        public string PatientId { get; set; }
    }
}
