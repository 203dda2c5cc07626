/*
 * Typed answer value that adds an order object reference to the shared remark; it inherits
 * equality and hashing from the base, which look only at the remark.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public sealed class OrderFunctionalityValue : TypedValueBase
    {
        [DataMember]
        [HiXClassId("ORDERCOM_ORDER")]
        public HiXObjectReference OrderId { get; set; }
    }
}
