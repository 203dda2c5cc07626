/*
 * Carries a boolean operand for a filter expression as a data-contract type. The public
 * constructor sets Value, and the private setter means that only construction or deserialization
 * sets it.
 */
using System;
using ZenreNor.PlatformServices.Shared.Common;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol.Filters {
    [Serializable]
    [DataContract( Namespace = "http://schemas.platform.example/platformservices/datacontract" )]
    public sealed class FilterBooleanValue : FilterValueBase {
        FilterBooleanValue() { }
        public FilterBooleanValue( bool value ) {
            Value = value;
        }

        [DataMember]
        public bool Value { get; private set; }
    }
}
