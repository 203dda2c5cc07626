using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Workflow.Contracts.Models
{
    /// <summary>
    /// An order as the workflow engine holds it: its definition, patient, linked object, current
    /// state and the steps it went and goes through.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public sealed class OrderModel
    {
        /// <summary>
        /// Gets or sets the id of the order.
        /// </summary>
        [DataMember]
        public HiXObjectReference ObjectId { get; set; }

        /// <summary>
        /// Gets or sets the id of the order definition the order was created from.
        /// </summary>
        [DataMember]
        public HiXObjectReference DefinitionId { get; set; }

        /// <summary>
        /// Gets or sets the id of the patient the order is for.
        /// </summary>
        [DataMember]
        public HiXObjectReference PatientId { get; set; }

        /// <summary>
        /// Gets or sets the id of the object the order is linked to.
        /// </summary>
        [DataMember]
        public HiXObjectReference LinkedObjectId { get; set; }

        /// <summary>
        /// Gets or sets the id of the current state of the order.
        /// </summary>
        [DataMember]
        public HiXObjectReference StateId { get; set; }

        /// <summary>
        /// Gets or sets the id of the transition being taken.
        /// </summary>
        [DataMember]
        public HiXObjectReference CurrentTransitionId { get; set; }

        /// <summary>
        /// Gets or sets the name of the order.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the full description of the order.
        /// </summary>
        [DataMember]
        public string FullDescription { get; set; }

        /// <summary>
        /// Gets or sets whether the order has no steps left to take.
        /// </summary>
        [DataMember]
        public bool IsCompleted { get; set; }

        /// <summary>
        /// Gets or sets the steps of the order, completed ones and the open one.
        /// </summary>
        [DataMember]
        public List<OrderStepModel> Steps { get; set; }
    }
}
