/*
 * Serializable, versioned holder of a single boolean, which can be set only through the
 * constructor.
 */
using System.Runtime.Serialization;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Authentication
{
    [DataStructureVersion(1)]
    [DataContract]
    internal class BiometricsState
    {
        [DataMember]
        public bool Value { get; private set; }

        public BiometricsState(bool value)
        {
            Value = value;
        }

        public BiometricsState()
        {
        }
    }
}
