/*
 * Data contract posting values for one parameter: a required reference to the parameter definition
 * and a required PostValues payload.
 */
using System;
using System.Runtime.Serialization;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Measurements.Contracts {
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public sealed class PostParameterValue {
        /// <summary>
        /// No HiXClassId is declared here, and the reference is marked with
        /// DisableHiXClassIdValidation.
        /// </summary>
        [DisableHiXClassIdValidation]
        [DataMember(IsRequired = true)]
        public HiXObjectReference ParameterDefinition { get; set; }

        [DataMember(IsRequired = true)]
        public PostValues Values { get; set; }
    }
}
