/*
 * Typed answer value whose answer is a single object reference; equality and hashing come from the
 * base, so only the remark is compared.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public sealed class SelectionImageValue : TypedValueBase
    {
        [DisableHiXClassIdValidation]
        [DataMember]
        public HiXObjectReference Value { get; set; }
    }
}
