using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Workflow.Contracts.Models
{
    /// <summary>
    /// Order variable holding a scan document activity's multimedia result (OrderActivity reads it as MultimediaResultModel).
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public sealed class MultimediaResultOrderVariableModel : OrderVariableModel
    {
        [DataMember]
        public MultimediaResultModel Data { get; set; }

        public override object UntypedData
        {
            get { return Data; }
            set { Data = (MultimediaResultModel)value; }
        }
    }
}
