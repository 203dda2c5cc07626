/*
 * Typed answer value holding a ThreeStateBoolean; the text-carrying subclass is registered as a
 * known type so serializers can read it through this type.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    [KnownType(typeof(ThreeStateTextValue))]
    public class ThreeStateValue : TypedValueBase
    {
        [DataMember]
        public ThreeStateBoolean Value { get; set; }

        public override bool Equals(object obj)
        {
            ThreeStateValue other = obj as ThreeStateValue;
            if (other == null) { return false; }

            // A matching Value is checked first, and the base then compares the remark.
            if (Value != other.Value) { return false; }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
