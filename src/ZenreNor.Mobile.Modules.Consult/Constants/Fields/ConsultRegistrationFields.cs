/*
 * Gathers the field names of a consult registration as string constants; each constant name ends
 * in FieldName and its value is the field key itself.
 */
namespace ZenreNor.Mobile.Modules.Consult.Constants.Fields
{
    /// <summary>
    /// Contains constants for fields in the <see cref="IConsultRegistration"/> interface.
    /// </summary>
    public static class ConsultRegistrationFields
    {
        #region Fields

        public const string ConsultTypeFieldName = "ConsultType";
        public const string IndicationFieldName = "Indication";
        public const string EffectivePartsFieldName = "EffectiveParts";
        /// <summary>
        /// The value ends in a Dutch plural, unlike the English constant name, so renaming the
        /// constant leaves the key string unchanged.
        /// </summary>
        public const string ContextObjectsFieldName = "ContextObjecten";
        public const string PractitionerListNameFieldName = "PractitionerListName";
        public const string MutationInformationFieldName = "MutationInformation";
        public const string DBCFieldName = "DBC";
        public const string SpecialismFieldName = "Specialism";
        public const string LocationFieldName = "Location";
        public const string PractitionerFieldName = "Practitioner";
        /// <summary>
        /// The constant names carry a Registration prefix, but the keys are only Date and Time.
        /// </summary>
        public const string RegistrationDateFieldName = "Date";
        public const string RegistrationTimeFieldName = "Time";

        #endregion
    }
}
