/*
 * Carries an Active Directory user's display name, description, user principal name and SAM
 * account name as a data contract. All four are strings that stay null when absent from the
 * serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    ///<summary>
    ///Active Directory user object
    ///</summary>
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public class ActiveDirectoryUser
    {
        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string UserPrincipalName { get; set; }

        [DataMember]
        public string SAMAccountName { get; set; }

    }
}
