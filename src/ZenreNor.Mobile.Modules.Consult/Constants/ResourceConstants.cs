namespace ZenreNor.Mobile.Modules.Consult.Constants
{
    /// <summary>
    /// Contains constants for resources.
    /// </summary>
    public static class ResourceConstants
    {
        /// <summary>
        /// The file containing the resources for our module.
        /// </summary>
        public const string Consult = "Consult";

        /// <summary>
        /// The resources key for the value used as title or label prefix for locations.
        /// </summary>
        public const string LocationTitle = "LocationTitle";

        /// <summary>
        /// The resources key for the value used as title or label prefix for practitioners.
        /// </summary>
        public const string PractitionerTitle = "PractitionerTitle";

        /// <summary>
        /// The resources key for the value used as title or label prefix for specialisms.
        /// </summary>
        public const string SpecialismTitle = "SpecialismTitle";

        /// <summary>
        /// The resources key for the value used as title or label prefix for DBCs.
        /// </summary>
        public const string DBCTitle = "DBCTitle";

        /// <summary>
        /// The resources key for the value used as title or label prefix for Indications.
        /// </summary>
        public const string IndicationTitle = "IndicationTitle";

        /// <summary>
        /// The resources key for the value used as title or label prefix for consult types.
        /// </summary>
        public const string ConsultTypeTitle = "ConsultTypeTitle";

        #region Date

        /// <summary>
        /// The resources key for the value used as title for the date.
        /// </summary>
        public const string DateTitle = "DateTitle";

        /// <summary>
        /// The resources key for the value used as title for the time.
        /// </summary>
        public const string TimeTitle = "TimeTitle";

        #endregion
    }
}
