namespace ZenreNor.Mobile.Modules.Consult.Constants.Fields
{
    /// <summary>
    /// Contains constants for fields in the <see cref="IConsultRegistrationContext"/> object.
    /// </summary>
    public static class ConsultRegistrationContextFields
    {
        /// <summary>
        /// The field that holds a context's linked object, such as a patient sub dossier.
        /// </summary>
        public const string ContextObjectFieldName = "ContextObject";
    }
}
