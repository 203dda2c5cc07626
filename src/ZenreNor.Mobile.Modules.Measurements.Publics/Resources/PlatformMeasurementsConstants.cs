namespace ZenreNor.Mobile.Modules.Measurements.Publics.Resources
{
    /// <summary>
    /// Names shared by the measurements screens and the platform: filter ids and view names.
    /// </summary>
    public static class PlatformMeasurementsConstants
    {
        /// <summary>
        /// The ids of the filters of the fluid administration definition search.
        /// </summary>
        public static class HiXFilterConstants
        {
            /// <summary>
            /// The filter on the input templates.
            /// </summary>
            public const string AdministrationInputTemplateFilter = "AdministrationInputTemplateFilter";

            /// <summary>
            /// The filter on the fluid administration type.
            /// </summary>
            public const string FluidAdministrationTypeFilter = "FluidAdministrationTypeFilter";
        }

        /// <summary>
        /// The names of the views that give the descriptions; they follow the application's view folder.
        /// </summary>
        public static class ViewConstants
        {
            /// <summary>
            /// The description of an input template.
            /// </summary>
            public const string InputTemplateDescription = "InputTemplateDescription";

            /// <summary>
            /// The description of a fluid administration type.
            /// </summary>
            public const string FluidAdministrationTypeDescription = "FluidAdministrationTypeDescription";

            /// <summary>
            /// The description of a fluid administration definition.
            /// </summary>
            public const string FluidAdministrationDefinitionDescription = "FluidAdministrationDefinitionDescription";
        }
    }
}
