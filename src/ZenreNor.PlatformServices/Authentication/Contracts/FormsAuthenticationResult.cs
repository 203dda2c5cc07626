using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    ///<summary>
    ///Forms authentication result
    ///</summary>
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public sealed class FormsAuthenticationResult
    {
        ///<summary>
        ///Specifies the type of authentications the service should continue with.
        ///</summary>
        [DataMember]
        public FormsAuthenticationResultType ResultType { get; set; }

        ///<summary>
        ///When `ResultType` is set to `Forms`, this list specifies the current names and values for the fields in this form.
        ///</summary>
        [DataMember]
        public Dictionary<string, string> ResultValues { get; set; }

        ///<summary>
        ///When `ResultType` is not `Forms`, this contains the value the service should give to the next authentication method. The meaning and value is `ResultType` dependent.
        ///</summary>
        [DataMember]
        public string ResultValue { get; set; }
    }
}
