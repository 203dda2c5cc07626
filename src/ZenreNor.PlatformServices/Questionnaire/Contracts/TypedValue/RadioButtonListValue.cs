/*
 * Single-choice answer value that adds a chosen Value string to the unstructured-text fields.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public sealed class RadioButtonListValue : UnstructuredTextValue
    {
        [DataMember]
        public string Value { get; set; }

        public override bool Equals(object obj)
        {
            RadioButtonListValue other = obj as RadioButtonListValue;
            if (other == null) { return false; }

            // Compares Value by ordinal string equality; the base then checks the unstructured
            // text, its selected flag and the remark.
            if (!string.Equals(Value, other.Value)) { return false; }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
