/*
 * Carries an Active Directory group's naming fields (display name, description, domain names in
 * three forms and SAM account name) as a serializable data contract. Every property is a plain
 * string member with no validation or initial value.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    ///<summary>
    ///Active Directory group object
    ///</summary>
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public class ActiveDirectoryGroup
    {
        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string DomainNetBIOSName { get; set; }

        [DataMember]
        public string DomainName { get; set; }

        [DataMember]
        public string LongDomainName { get; set; }

        [DataMember]
        public string SAMAccountName { get; set; }

    }
}
