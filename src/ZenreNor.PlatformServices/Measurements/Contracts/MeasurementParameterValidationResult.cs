/*
 * Data contract reporting one validation outcome for a parameter: a reference to the parameter,
 * its validation level and a message.
 */
using System;
using System.Runtime.Serialization;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Measurements.Contracts {
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public sealed class MeasurementParameterValidationResult {
        /// <summary>
        /// Marked with DisableHiXClassIdValidation and given no HiXClassId, so no class id is
        /// declared for this reference.
        /// </summary>
        [DisableHiXClassIdValidation]
        [DataMember]
        public HiXObjectReference ParameterId { get; set; }

        [DataMember]
        public MeasurementParameterValidationLevel ValidationLevel { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
