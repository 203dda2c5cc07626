/*
 * Nullable int answer, equal when the values match and the base comparison holds.
 */
using ZenreNor.PlatformServices.Questionnaire.Contracts.Utilities;
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
    public sealed class IntegerValue : TypedValueBase
    {
        [DataMember]
        public int? Value { get; set; }

        public override bool Equals(object obj)
        {
            IntegerValue other = obj as IntegerValue;
            if (other == null)
            {
                return false;
            }

            // Both values are boxed. Two nulls are equal, and null and 0 are not.
            if (!Object.Equals(Value, other.Value))
            {
                return false;
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// Value is left out, so the hash comes only from the base.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
