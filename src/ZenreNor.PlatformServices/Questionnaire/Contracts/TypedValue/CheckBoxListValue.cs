/*
 * Checkbox-list answer that adds a list of strings to the unstructured text value. Two instances
 * are equal only when they hold the same strings in the same order and the base comparison also
 * holds.
 */
using ZenreNor.PlatformServices.Questionnaire.Contracts.Utilities;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
    public sealed class CheckBoxListValue : UnstructuredTextValue
    {
        [DataMember]
        public List<string> Values { get; set; }

        public override bool Equals(object obj)
        {
            CheckBoxListValue other = obj as CheckBoxListValue;
            if (other == null)
            {
                return false;
            }

            // Order counts: ["a","b"] and ["b","a"] are unequal. Two null lists are equal, but a
            // null list and an empty list are not.
            if (!DataUtilities.AreEqual(Values, other.Values, Comparer<string>.Default))
            {
                return false;
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// The hash comes from the base alone, so instances that differ only in Values share a hash
        /// code.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
