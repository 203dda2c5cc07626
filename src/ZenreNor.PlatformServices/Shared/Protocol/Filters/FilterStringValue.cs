/*
 * Carries a string operand for a filter expression as a data-contract type. It is set once by the
 * constructor or by deserialization.
 */
using System;
using ZenreNor.PlatformServices.Shared.Common;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol.Filters {
    [Serializable]
    [DataContract( Namespace = "http://schemas.platform.example/platformservices/datacontract" )]
    public sealed class FilterStringValue : FilterValueBase {
        FilterStringValue() { }
        public FilterStringValue( string value ) {
            // Null is stored as given and is not converted to an empty string.
            Value = value;
        }

        [DataMember]
        public string Value { get; private set; }
    }
}
