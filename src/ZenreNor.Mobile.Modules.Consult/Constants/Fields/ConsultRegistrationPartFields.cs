/*
 * Gathers the field names of a consult registration part as string constants, each named with a
 * FieldName suffix.
 */
namespace ZenreNor.Mobile.Modules.Consult.Constants.Fields
{
    /// <summary>
    /// Contains constants for fields in the ConsultRegistrationPart
    /// </summary>
    public static class ConsultRegistrationPartFields
    {
        #region Fields

        /// <summary>
        /// The key is spelled ClassID with a capital D.
        /// </summary>
        public const string ClassIdFieldName = "ClassID";
        public const string CategoryFieldName = "Category";
        public const string RegistrationFieldName = "Registration";
        public const string EffectiveRegistrationFieldName = "EffectiveRegistration";
        public const string IndicationFieldName = "Indication";
        /// <summary>
        /// The key is Specialisme with a trailing e, which differs from the Specialism key used for
        /// the registration itself.
        /// </summary>
        public const string SpecialismFieldName = "Specialisme";
        public const string TextFieldName = "Text";
        public const string TextOnlyFieldName = "TextOnly";
        public const string MutationInformationFieldName = "MutationInformation";
        public const string PartTextFieldName = "PartText";

        #endregion
    }
}
