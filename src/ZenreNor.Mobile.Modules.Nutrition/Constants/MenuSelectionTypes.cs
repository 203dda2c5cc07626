using ZenreNor.PlatformServices.Nutrition.Contracts;

namespace ZenreNor.Mobile.Modules.Nutrition.Constants
{
    /// <summary>
    /// Menu selection type codes, one per patient menu kind.
    /// </summary>
    internal static class MenuSelectionTypes
    {
        /// <summary>
        /// The regular menu, code "1".
        /// </summary>
        public const string MenuSelectionTypeRegular = NutritionContractConstants.MenuSelectionType.Codes.MenuSelectionTypePatient;

        /// <summary>
        /// The relation menu, code "2".
        /// </summary>
        public const string MenuSelectionTypeRelation = NutritionContractConstants.MenuSelectionType.Codes.MenuSelectionTypePatientRelation;

        /// <summary>
        /// The extra menu, code "3".
        /// </summary>
        public const string MenuSelectionTypeExtra = NutritionContractConstants.MenuSelectionType.Codes.MenuSelectionTypeExtraDish;

        /// <summary>
        /// The birthday menu, code "4".
        /// </summary>
        public const string MenuSelectionTypeBirthday = NutritionContractConstants.MenuSelectionType.Codes.MenuSelectionTypeBirthDay;

        /// <summary>
        /// The custom menu, code "5".
        /// </summary>
        public const string MenuSelectionTypeCustom = NutritionContractConstants.MenuSelectionType.Codes.MenuSelectionTypeCustom;
    }
}
