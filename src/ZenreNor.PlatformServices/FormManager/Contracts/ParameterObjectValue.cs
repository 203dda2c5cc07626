/*
 * A context parameter that passes a single object by HiXObjectReference, with HiXClassId
 * validation disabled on the reference, unlike the class-tagged form arguments.
 */
using System;
using System.Runtime.Serialization;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.FormManager.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class ParameterObjectValue : ParameterValueBase
    {
        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXObjectReference ObjectId { get; set; }
    }
}
