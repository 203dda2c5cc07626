using ZenreNor.PlatformServices.Nutrition.Contracts;

namespace ZenreNor.Mobile.Modules.Nutrition.Constants
{
    /// <summary>
    /// Class ids of the patient menu kinds and of the menu selection type, as the server puts them in object references.
    /// </summary>
    internal static class ClassNames
    {
        /// <summary>
        /// The menu selection type.
        /// </summary>
        public const string MenuSelectionType = NutritionContractConstants.MenuSelectionType.ClassId;

        /// <summary>
        /// The regular menu.
        /// </summary>
        public const string RegularMenu = NutritionContractConstants.RegularMenu.ClassId;

        /// <summary>
        /// The relation menu.
        /// </summary>
        public const string RelationMenu = NutritionContractConstants.RelationMenu.ClassId;

        /// <summary>
        /// The extra menu.
        /// </summary>
        public const string ExtraMenu = NutritionContractConstants.ExtraMenu.ClassId;

        /// <summary>
        /// The custom menu.
        /// </summary>
        public const string CustomMenu = NutritionContractConstants.CustomMenu.ClassId;

        /// <summary>
        /// The birthday menu.
        /// </summary>
        public const string BirthdayMenu = NutritionContractConstants.BirthdayMenu.ClassId;
    }
}
