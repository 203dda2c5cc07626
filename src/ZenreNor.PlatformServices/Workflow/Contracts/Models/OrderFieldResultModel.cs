using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Workflow.Contracts.Models
{
    /// <summary>
    /// The value entered for one order field; each subclass carries its own typed value, exposed
    /// untyped through <see cref="UntypedValue"/>.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public abstract class OrderFieldResultModel
    {
        /// <summary>
        /// Gets or sets the name of the field.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the path of the field on the order.
        /// </summary>
        [DataMember]
        public string Path { get; set; }

        /// <summary>
        /// Gets or sets whether the field must be filled.
        /// </summary>
        [DataMember]
        public bool IsMandatory { get; set; }

        /// <summary>
        /// Gets or sets the value type of the field.
        /// </summary>
        [DataMember]
        public ExchangeFieldValueType Type { get; set; }

        /// <summary>
        /// Gets or sets the value of the field.
        /// </summary>
        public abstract object UntypedValue { get; set; }
    }
}
