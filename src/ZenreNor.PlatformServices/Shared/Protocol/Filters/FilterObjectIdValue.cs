/*
 * Carries an object reference as a filter operand. The reference is stored without validation.
 * Value has a private setter, so it is fixed after construction or deserialization.
 */
using System;
using ZenreNor.PlatformServices.Shared.Common;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Shared.Protocol.Filters {
    [Serializable]
    [DataContract( Namespace = "http://schemas.platform.example/platformservices/datacontract" )]
    public sealed class FilterObjectIdValue : FilterValueBase {
        FilterObjectIdValue() { }
        public FilterObjectIdValue( HiXObjectReference value )
        {
            // A null reference is accepted here, unlike FilterCollectionValue, which throws on
            // null.
            Value = value;
        }

        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXObjectReference Value { get; private set; }
    }
}
