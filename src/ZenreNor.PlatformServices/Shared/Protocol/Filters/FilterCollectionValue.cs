/*
 * Carries a collection reference as a filter operand. Unlike the other operand types, its public
 * constructor rejects a null value. Value has a private setter, so only construction or
 * deserialization assigns it.
 */
using System;
using ZenreNor.PlatformServices.Shared.Common;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Shared.Protocol.Filters {
    [Serializable]
    [DataContract( Namespace = "http://schemas.platform.example/platformservices/datacontract" )]
    public sealed class FilterCollectionValue : FilterValueBase {
        FilterCollectionValue() { }
        public FilterCollectionValue( HiXCollectionReference value ) {
            // This throws ArgumentNullException on null. FilterObjectIdValue has no such check and
            // accepts a null reference.
            Value = value ?? throw new ArgumentNullException( nameof( value ) );
        }

        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXCollectionReference Value { get; private set; }
    }
}
