/*
 * Lookup answer holding a display text and an object reference. Only the reference and the base
 * take part in equality, so two lookups with different DisplayValue but the same Value compare
 * equal.
 */
using ZenreNor.PlatformServices.Questionnaire.Contracts.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
    public sealed class LogicLookupValue : TypedValueBase
    {
        [DataMember]
        public string DisplayValue { get; set; }

        /// <summary>
        /// Validation is switched off here, so this reference carries no fixed HiXClassId, unlike
        /// CodedDeterminationValue.Value.
        /// </summary>
        [DisableHiXClassIdValidation]
        [DataMember]
        public HiXObjectReference Value { get; set; }

        public override bool Equals(object obj)
        {
            LogicLookupValue other = obj as LogicLookupValue;
            if (other == null)
            {
                return false;
            }

            // The comparison is null-safe. Two null references are equal.
            if (!Object.Equals(Value, other.Value))
            {
                return false;
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// Only the base is hashed, so neither DisplayValue nor Value affects it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
