/*
 * Free-text answer that can also carry a family tree, a multi-answer set and a drawing. Equality
 * checks the text, the family tree and the multi-answer set, in that order, then the base
 * comparison. DrawingValue takes no part in equality, and the hash is the base hash.
 */
using ZenreNor.PlatformServices.Questionnaire.Contracts.Utilities;
using ZenreNor.PlatformServices.DDR.Contracts.TypedValue;
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
    public class MemoValue : TypedValueBase
    {
        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public FamilyTreeTypeValue FamilyTree { get; set; }

        [DataMember]
        public MultiAnswerSetValue MultiAnswerSetValue { get; set; }

        [DataMember]
        public DrawingValue DrawingValue { get; set; }

        public override bool Equals(object obj)
        {
            MemoValue other = obj as MemoValue;
            if (other == null)
            {
                return false;
            }

            // The comparison is ordinal and null-safe, so null and "" differ.
            if (!String.Equals(Value, other.Value))
            {
                return false;
            }

            // Uses FamilyTreeTypeValue.Equals, so two family trees with the same values are equal.
            if (!Object.Equals(FamilyTree, other.FamilyTree))
            {
                return false;
            }

            // The comparison is null-safe and leaves equality to MultiAnswerSetValue's own Equals.
            if (!Object.Equals(MultiAnswerSetValue, other.MultiAnswerSetValue))
            {
                return false;
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// The hash ignores all four members and uses only the base.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
