/*
 * A leaf node of a filter tree. It pairs a field path and an operator with a typed operand derived
 * from FilterValueBase. FilterSet groups these leaves under a FilterType, and the KnownType list
 * on FilterOption lets them serialize polymorphically.
 */
using System;
using ZenreNor.PlatformServices.Shared.Common;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol.Filters {
    [Serializable]
    [DataContract( Namespace = "http://schemas.platform.example/platformservices/datacontract" )]
    public sealed class FilterExpression : FilterOption {
        FilterExpression() { }
        /// <summary>
        /// No argument is validated. A null or empty fieldPath and a null filterValue are stored as
        /// given.
        /// </summary>
        public FilterExpression( string fieldPath, FilterOperator filterOperator, FilterValueBase filterValue ) {
            FieldPath = fieldPath;
            Operator = filterOperator;
            Value = filterValue;
        }

        [DataMember]
        public string FieldPath { get; private set; }

        [DataMember]
        public FilterOperator Operator { get; private set; }

        [DataMember]
        public FilterValueBase Value { get; private set; }
    }
}
