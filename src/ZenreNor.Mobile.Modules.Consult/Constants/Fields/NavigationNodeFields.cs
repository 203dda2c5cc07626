namespace ZenreNor.Mobile.Modules.Consult.Constants.Fields
{
    /// <summary>
    /// Contains constants for fields in the <see cref="IConsultNavigationNode"/> interface.
    /// </summary>
    public static class NavigationNodeFields
    {
        #region Fields

        public const string Setting = "Setting";
        public const string ChildNodes = "ChildNodes";
        public const string Category = "Category";
        public const string Description = "Description";
        /// <summary>
        /// Spelled "SettingID", which is a separate field from "Setting".
        /// </summary>
        public const string SettingId = "SettingID";

        #endregion
    }
}
