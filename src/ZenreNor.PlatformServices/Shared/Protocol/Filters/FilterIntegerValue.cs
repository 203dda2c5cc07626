/*
 * Carries an int operand for a filter expression as a data-contract type. It is immutable after
 * construction, except through deserialization.
 */
using System;
using ZenreNor.PlatformServices.Shared.Common;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol.Filters {
    [Serializable]
    [DataContract( Namespace = "http://schemas.platform.example/platformservices/datacontract" )]
    public sealed class FilterIntegerValue : FilterValueBase {
        FilterIntegerValue() { }
        public FilterIntegerValue( int value ) { Value = value; }

        [DataMember]
        public int Value { get; private set; }
    }
}
