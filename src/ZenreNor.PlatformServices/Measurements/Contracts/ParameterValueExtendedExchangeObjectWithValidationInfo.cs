/*
 * Data contract pairing an extended parameter value, carried as a generic ExchangeObject, with the
 * validation message and level produced for it.
 */
using System;
using System.Runtime.Serialization;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Measurements.Contracts {
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public class ParameterValueExtendedExchangeObjectWithValidationInfo {
        /// <summary>
        /// The attribute ties this untyped ExchangeObject to a single class id.
        /// </summary>
        [HiXClassId("METINGEN_PARVALEXT")]
        [DataMember]
        public ExchangeObject ParameterValueExtended { get; set; }

        [DataMember]
        public string ValidationMessage { get; set; }

        [DataMember]
        public MeasurementParameterValidationLevel ValidationLevel { get; set; }
    }
}
