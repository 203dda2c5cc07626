using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Workflow.Contracts.Models
{
    /// <summary>
    /// Result of an order fields activity: the values of the order fields.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public sealed class OrderFieldsResultModel
    {
        /// <summary>
        /// Gets or sets the fields.
        /// </summary>
        [DataMember]
        public List<OrderFieldResultModel> Fields { get; set; }
    }
}
