/*
 * Nullable double answer, equal when the values match and the base comparison holds.
 */
using ZenreNor.PlatformServices.Questionnaire.Contracts.Utilities;
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
    public sealed class DoubleValue : TypedValueBase
    {
        [DataMember]
        public double? Value { get; set; }

        public override bool Equals(object obj)
        {
            DoubleValue other = obj as DoubleValue;
            if (other == null)
            {
                return false;
            }

            // The values are boxed first. Two nulls are equal, a null and 0.0 are not, and NaN
            // equals NaN because Double.Equals(object) treats NaN as equal to itself.
            if (!Object.Equals(Value, other.Value))
            {
                return false;
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// Only the base is hashed. Value does not affect the hash.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
