namespace ZenreNor.Mobile.Modules.Consult.Constants.Fields
{
    /// <summary>
    /// Contains constants for fields in the <see cref="IConsultSetting"/> interface.
    /// </summary>
    public static class ConsultSettingFields
    {
        public const string ContentObject = "ContentObject";
        /// <summary>
        /// The stored name is spelled "Categorie".
        /// </summary>
        public const string Category = "Categorie";
        public const string FastCode = "FastCode";
        public const string ClassId = "ClassId";
    }
}
