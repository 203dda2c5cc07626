/*
 * Abstract root of the filter tree. Its KnownType list tells the data contract serializer which
 * concrete nodes may appear where a FilterOption is declared. A new node type must be added to
 * that list, or it will fail to serialize through this base.
 */
using System;
using ZenreNor.PlatformServices.Shared.Common;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol.Filters {
    [Serializable]
    [DataContract( Namespace = "http://schemas.platform.example/platformservices/datacontract" )]
    [KnownType(typeof(FilterSet))]
    [KnownType( typeof( FilterExpression ) )]
    [KnownType( typeof( SearchFilterExpression ) )]
    public abstract class FilterOption {
        protected FilterOption() {
        }
    }
}
