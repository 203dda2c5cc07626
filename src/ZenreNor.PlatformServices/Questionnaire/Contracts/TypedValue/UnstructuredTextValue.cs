/*
 * Typed answer value with optional free text, a flag for whether that text is selected, and a
 * display string; it registers the checkbox and radio list values as known subtypes.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    [KnownType(typeof(CheckBoxListValue))]
    [KnownType(typeof(RadioButtonListValue))]
    public class UnstructuredTextValue : TypedValueBase
    {
        [DataMember]
        public string UnstructuredText { get; set; }

        [DataMember]
        public bool UnstructuredTextSelected { get; set; }

        [DataMember]
        public string DisplayValue { get; set; }

        public bool HasUnstructuredText
        {
            // True only for non-empty text; null and empty both give false.
            get { return !string.IsNullOrEmpty(UnstructuredText); }
        }

        public override bool Equals(object obj)
        {
            var other = obj as UnstructuredTextValue;
            if (other == null) { return false; }

            // Compares the selected flag and the text with ordinal ==, and then the remark in the
            // base; DisplayValue is not part of equality.
            if ((UnstructuredTextSelected != other.UnstructuredTextSelected) ||
                (UnstructuredText != other.UnstructuredText))
            { return false; }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
