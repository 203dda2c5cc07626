/*
 * Data-contract credentials from an identity scan: an array of ScannedIdentityDocument entries,
 * plus kiosk code, location, a scan device string and a token reference.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class ScannedIdentityAuthenticationCredentials
    {
        [DataMember]
        public ScannedIdentityDocument[] ScannedIdentityDocuments { get; set; }

        [DataMember]
        public string KioskCode { get; set; }

        [DataMember]
        public string Location { get; set; }

        [DataMember]
        public string ScanDevice { get; set; }
        [DataMember]
        public string TokenReference { get; set; }
    }
}
