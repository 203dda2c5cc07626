using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;

namespace ZenreNor.Mobile.Modules.Nutrition
{
    /// <summary>
    /// <para>
    /// Contains version specific configurations and checks for the nutrition module.
    /// </para>
    /// <para>
    /// The check methods tell whether a feature is supported by the connected services,
    /// the template lists name the data templates per version, newest first.
    /// </para>
    /// </summary>
    public static class NutritionCompatibility
    {
        // Compatibility check methods:
        // Determined by service or service caller property QueryCallValid
        public static async Task<bool> IsLocationDescriptionSupported()
        {
            // Each check is awaited on every call, so callers that test a feature often should
            // keep the result rather than call again.
            return await PatientMealGroupRepository.Instance.IsLocationDescriptionSupported();
        }

        /// <summary>
        /// Both fixed menu and preparation round support come from the patient menu repository, so
        /// they share its service state.
        /// </summary>
        public static async Task<bool> IsAvailableFixedMenusAvailable()
        {
            return await PatientMenuRepository.Instance.IsAvailableFixedMenusAvailable();
        }

        public static async Task<bool> IsPreparationRoundAvailable()
        {
            return await PatientMenuRepository.Instance.IsPreparationRoundAvailable();
        }

        public static async Task<bool> IsCopyMenuFromPreviousDayAvailable()
        {
            return await PatientMenuRepository.Instance.IsCopyMenuFromPreviousDayAvailable();
        }

        public static async Task<bool> IsGetPatientMenuHoldersForPatientSelectionAvailable()
        {
            // Only this check asks the menu holder repository, so it can answer differently from
            // the patient menu checks.
            return await PatientMenuHolderRepository.Instance.IsGetPatientMenuHoldersForPatientSelectionAvailable();
        }

        public static async Task<bool> IsMenuPhasesAvailable()
        {
            return await PatientMenuRepository.Instance.IsMenuPhasesAvailable();
        }

        /// <summary>
        /// Names run newest first; a lookup that walks the list in order picks the highest version
        /// the app has, and a new version must go at the top.
        /// </summary>
        public static readonly string[] RegularMenuForEditDatatemplates = {
            "RegularMenuForEditDataTemplateV7",
            "RegularMenuForEditDataTemplateV6",
            "RegularMenuForEditDataTemplateV5",
            "RegularMenuForEditDataTemplateV4",
            "RegularMenuForEditDataTemplateV3",
            "RegularMenuForEditDataTemplateV2",
            "RegularMenuForEditDataTemplate",
        };

        /// <summary>
        /// Kept in the same order and length as the regular menu list, so both menu kinds fall back
        /// through matching versions.
        /// </summary>
        public static readonly string[] RelationMenuForEditDatatemplates = {
            "RelationMenuForEditDataTemplateV7",
            "RelationMenuForEditDataTemplateV6",
            "RelationMenuForEditDataTemplateV5",
            "RelationMenuForEditDataTemplateV4",
            "RelationMenuForEditDataTemplateV3",
            "RelationMenuForEditDataTemplateV2",
            "RelationMenuForEditDataTemplate",
        };
    }
}
