/*
 * Answer value holding one object reference, with equality on that reference plus the base
 * comparison.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
    public sealed class CodedDeterminationValue : TypedValueBase
    {
        /// <summary>
        /// This is the only reference here tagged with a fixed HiXClassId.
        /// </summary>
        [HiXClassId("VRLIJST_CODDETCFGINT")]
        [DataMember]
        public HiXObjectReference Value { get; set; }

        public override bool Equals(object obj)
        {
            CodedDeterminationValue other = obj as CodedDeterminationValue;
            if (other == null)
            {
                return false;
            }

            // Object.Equals is null-safe: two null references are equal, and otherwise the
            // reference type's own Equals decides.
            if (!Object.Equals(this.Value, other.Value))
            {
                return false;
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// The hash ignores Value and comes only from the base.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
