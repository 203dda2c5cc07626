/*
 * Order field result holding a string Value. UntypedValue exposes it as object to callers that
 * work with the base type.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Workflow.Contracts.Models
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public sealed class StringOrderFieldResultModel : OrderFieldResultModel
    {
        [DataMember]
        public string Value { get; set; }

        public override object UntypedValue
        {
            get { return Value; }
            // A null input casts cleanly and clears Value, while a non-string throws
            // InvalidCastException.
            set { Value = (string)value; }
        }
    }
}
