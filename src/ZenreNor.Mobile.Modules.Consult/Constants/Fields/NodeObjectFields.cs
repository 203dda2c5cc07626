namespace ZenreNor.Mobile.Modules.Consult.Constants.Fields
{
    /// <summary>
    /// Contains constants for fields in the <see cref="IConsultNodeObject"/> interface.
    /// </summary>
    public static class NodeObjectFields
    {
        #region Fields

        public const string NavigationNode = "NavigationNode";
        /// <summary>
        /// Mapping type and icon are fields of a node object.
        /// </summary>
        public const string MappingType = "MappingType";
        public const string Icon = "Icon";

        #endregion
    }
}
