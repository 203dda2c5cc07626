/*
 * Describes an application as a sealed data contract: its id, description, category id and
 * category name, plus a flag for client log support. The flag is a plain bool, so it reads false
 * when missing.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public sealed class ApplicationTrustInformation
    {
        [DataMember]
        public string AppId { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public bool SupportsClientLog { get; set; }

        [DataMember]
        public string CategoryId { get; set; }

        [DataMember]
        public string Category { get; set; }

    }
}
