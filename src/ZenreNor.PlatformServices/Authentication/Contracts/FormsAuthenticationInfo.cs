using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    ///<summary>
    ///Forms authentication descriptor
    ///</summary>
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public sealed class FormsAuthenticationInfo
    {
        ///<summary>
        ///Unique identifier (within same authentication flow) to distinguish different forms
        ///</summary>
        [DataMember]
        public string Id { get; set; }

        ///<summary>
        ///The available fields of this form
        ///</summary>
        [DataMember]
        public List<FormsAuthenticationFieldInfo> Fields { get; private set; } = new List<FormsAuthenticationFieldInfo>();
    }
}
