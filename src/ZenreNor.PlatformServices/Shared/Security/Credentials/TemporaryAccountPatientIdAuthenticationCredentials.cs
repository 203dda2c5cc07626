/*
 * Temporary-account credentials adding a patient id string to the inherited login code, one of the
 * two known subclasses.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class TemporaryAccountPatientIdAuthenticationCredentials : TemporaryAccountAuthenticationCredentialsBase
    {
        [DataMember]
        public string PatientId { get; set; }
    }
}
