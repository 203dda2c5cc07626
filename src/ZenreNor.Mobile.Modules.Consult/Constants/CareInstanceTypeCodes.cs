namespace ZenreNor.Mobile.Modules.Consult.Constants
{
    /// <summary>
    /// The available care instance type codes.
    /// </summary>
    public static class CareInstanceTypeCodes
    {
        /// <summary>
        /// The primary care code
        /// </summary>
        public const string PrimaryCareCode = "P";

        /// <summary>
        /// The secondary care code
        /// </summary>
        public const string SecondaryCareCode = "S";
    }
}
