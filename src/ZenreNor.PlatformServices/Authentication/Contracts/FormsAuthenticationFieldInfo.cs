using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    ///<summary>
    ///Forms authentication field descriptor
    ///</summary>
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public sealed class FormsAuthenticationFieldInfo
    {
        ///<summary>
        ///The name of the field. This should be used as key for the value of `FormsAuthenticationResult.ResultValues` dictionary.
        ///</summary>
        [DataMember]
        public string Name { get; set; }

        ///<summary>
        ///Specifies the type of HTML input this field represents in forms.
        ///</summary>
        [DataMember]
        public string InputType { get; set; }

        ///<summary>
        ///The current value of the field.
        ///</summary>
        [DataMember]
        public string Value { get; set; }

    }
}
