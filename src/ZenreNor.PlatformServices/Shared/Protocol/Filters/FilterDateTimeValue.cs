/*
 * Carries a DateTime operand for a filter expression as a data-contract type. Its value is set
 * once by the constructor or by deserialization.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Common;

namespace ZenreNor.PlatformServices.Shared.Protocol.Filters {
    [Serializable]
    [DataContract( Namespace = "http://schemas.platform.example/platformservices/datacontract" )]
    public sealed class FilterDateTimeValue : FilterValueBase {
        FilterDateTimeValue() { }
        public FilterDateTimeValue( DateTime value ) {
            // The DateTime is stored exactly as passed. No Kind or time-zone conversion happens
            // here, so callers decide between UTC and local time.
            Value = value;
        }

        [DataMember]
        public DateTime Value { get; private set; }
    }
}
