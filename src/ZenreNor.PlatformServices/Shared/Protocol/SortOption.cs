/*
 * Pairs a field path with a sort direction. Both are fixed at construction, the direction defaults
 * to Ascending, and the private constructor and setters are there for the serializer.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    public sealed class SortOption
    {
        private SortOption() { }

        public SortOption(string fieldPath, SortDirection direction = SortDirection.Ascending)
        {
            FieldPath = fieldPath;
            Direction = direction;
        }

        [DataMember]
        public string FieldPath { get; private set; }

        [DataMember]
        public SortDirection Direction { get; private set; }
    }
}
