/*
 * Inner node of a filter tree. It holds a list of child FilterOption nodes, which may be leaves or
 * nested sets, and joins them under one FilterType. Callers build the tree by adding to Filters
 * after construction.
 */
using System;
using System.Collections.Generic;
using ZenreNor.PlatformServices.Shared.Common;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Shared.Protocol.Filters {

    [Serializable]
    [DataContract( Namespace = "http://schemas.platform.example/platformservices/datacontract" )]
    public sealed class FilterSet : FilterOption {
        FilterSet() { }
        public FilterSet( FilterType filterType ) {
            FilterType = filterType;
        }

        [DataMember]
        public FilterType FilterType { get; private set; }

        /// <summary>
        /// Backing list is created lazily. It can also be null after deserialization when the
        /// member is absent, because the data contract serializer does not run constructors.
        /// </summary>
        List<FilterOption> _filters;

        [DataMember]
        public List<FilterOption> Filters {
            get {
                // An empty list is created on first read, so callers never get null and can add
                // directly.
                if( null == _filters )
                    _filters = new List<FilterOption>();
                return _filters;
            }
            // The private setter lets the serializer assign the list. It may assign null, which
            // the getter then replaces with an empty list.
            private set => _filters = value;
        }
    }
}
