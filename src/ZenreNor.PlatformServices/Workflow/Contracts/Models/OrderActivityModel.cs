using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Workflow.Contracts.Models
{
    /// <summary>
    /// An activity of an order step, with the variable that receives its result.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public sealed class OrderActivityModel
    {
        /// <summary>
        /// Gets or sets the id of the activity.
        /// </summary>
        [DataMember]
        public HiXObjectReference ObjectId { get; set; }

        /// <summary>
        /// Gets or sets the id of the activity definition, whose first object id tells the kind of
        /// activity.
        /// </summary>
        [DataMember]
        public HiXObjectReference DefinitionId { get; set; }

        /// <summary>
        /// Gets or sets the id of the object that parameterizes the activity.
        /// </summary>
        [DataMember]
        public HiXObjectReference ParameterObjectId { get; set; }

        /// <summary>
        /// Gets or sets the variable that receives the result of the activity.
        /// </summary>
        [DataMember]
        public OrderVariableModel ResultVariable { get; set; }
    }
}
