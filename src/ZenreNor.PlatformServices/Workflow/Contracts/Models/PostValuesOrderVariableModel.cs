/*
 * Order variable model whose serialized payload is a PostValues in Data. UntypedData reads and
 * writes that same property through the base class's object-typed member.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Workflow.Contracts.Models
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public sealed class PostValuesOrderVariableModel : OrderVariableModel
    {
        [DataMember]
        public PostValues Data { get; set; }

        public override object UntypedData
        {
            get { return Data; }
            // Assigning an object that is not a PostValues throws InvalidCastException.
            set { Data = (PostValues)value; }
        }
    }
}
