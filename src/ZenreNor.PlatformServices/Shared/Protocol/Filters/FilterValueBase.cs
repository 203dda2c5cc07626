/*
 * Abstract base for filter operands. The KnownType list names the six concrete operand types that
 * the data contract serializer accepts where a FilterValueBase is declared, such as
 * FilterExpression.Value. A new operand type needs its own entry here.
 */
using System;
using ZenreNor.PlatformServices.Shared.Common;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol.Filters {
    [Serializable]
    [DataContract( Namespace = "http://schemas.platform.example/platformservices/datacontract" )]
    [KnownType( typeof( FilterStringValue ) )]
    [KnownType( typeof( FilterBooleanValue ) )]
    [KnownType( typeof( FilterIntegerValue ) )]
    [KnownType( typeof( FilterObjectIdValue ) )]
    [KnownType( typeof( FilterDateTimeValue ) )]
    [KnownType( typeof( FilterCollectionValue ) )]
    public abstract class FilterValueBase { protected FilterValueBase() { } }
}
