using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Workflow.Contracts.Models
{
    /// <summary>
    /// A variable of an order that holds the data of an activity; each subclass carries its own
    /// typed data, exposed untyped through <see cref="UntypedData"/>.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public abstract class OrderVariableModel
    {
        /// <summary>
        /// Gets or sets the id of the variable.
        /// </summary>
        [DataMember]
        public HiXObjectReference ObjectId { get; set; }

        /// <summary>
        /// Gets or sets the id of the activity the variable belongs to.
        /// </summary>
        [DataMember]
        public HiXObjectReference ActivityId { get; set; }

        /// <summary>
        /// Gets or sets the data of the variable.
        /// </summary>
        public abstract object UntypedData { get; set; }
    }
}
