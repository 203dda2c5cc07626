using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Workflow.Contracts.Models
{
    /// <summary>
    /// One step of an order: the activities to run before its transition is taken.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public sealed class OrderStepModel
    {
        /// <summary>
        /// Gets or sets the id of the transition that ends this step.
        /// </summary>
        [DataMember]
        public HiXObjectReference NextTransitionId { get; set; }

        /// <summary>
        /// Gets or sets whether the step has been taken.
        /// </summary>
        [DataMember]
        public bool IsCompleted { get; set; }

        /// <summary>
        /// Gets or sets the activities of the step.
        /// </summary>
        [DataMember]
        public List<OrderActivityModel> Activities { get; set; }
    }
}
