using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Workflow.Contracts.Models
{
    /// <summary>
    /// Order variable holding an order note activity's text (OrderActivity reads it as OrderNoteResultModel).
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public sealed class OrderNoteResultOrderVariableModel : OrderVariableModel
    {
        [DataMember]
        public OrderNoteResultModel Data { get; set; }

        public override object UntypedData
        {
            get { return Data; }
            set { Data = (OrderNoteResultModel)value; }
        }
    }
}
