using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Workflow.Contracts.Models
{
    /// <summary>
    /// Order variable holding an order fields activity's fields (OrderActivity reads them as OrderFieldsResultModel).
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public sealed class OrderFieldsResultOrderVariableModel : OrderVariableModel
    {
        [DataMember]
        public OrderFieldsResultModel Data { get; set; }

        public override object UntypedData
        {
            get { return Data; }
            set { Data = (OrderFieldsResultModel)value; }
        }
    }
}
