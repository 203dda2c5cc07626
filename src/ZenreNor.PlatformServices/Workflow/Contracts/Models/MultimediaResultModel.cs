using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Workflow.Contracts.Models
{
    /// <summary>
    /// Result of a scan document activity: the multimedia result made.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public sealed class MultimediaResultModel
    {
        /// <summary>
        /// Gets or sets the id of the multimedia result.
        /// </summary>
        [DataMember]
        public HiXObjectReference ObjectId { get; set; }
    }
}
