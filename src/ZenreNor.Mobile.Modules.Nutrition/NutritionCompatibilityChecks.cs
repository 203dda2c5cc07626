/*
 * Exposes static yes/no checks for optional nutrition features. Each check awaits the matching
 * check on a repository's Instance and returns its result unchanged.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;

namespace ZenreNor.Mobile.Modules.Nutrition
{
    /// <summary>
    /// Compatibility checks of the nutrition module.
    /// </summary>
    public static class NutritionCompatibilityChecks
    {
        // Compatibility check methods:
        // Determined by service or service caller property QueryCallValid
        public static async Task<bool> IsLocationDescriptionSupported()
        {
            return await PatientMealGroupRepository.Instance.IsLocationDescriptionSupported();
        }

        /// <summary>
        /// Fixed menus, preparation rounds, copying from the previous day and menu phases are all
        /// answered by PatientMenuRepository, so a change there affects four of these checks.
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
            // Only this check asks PatientMenuHolderRepository, and only the location description
            // check asks PatientMealGroupRepository.
            return await PatientMenuHolderRepository.Instance.IsGetPatientMenuHoldersForPatientSelectionAvailable();
        }

        public static async Task<bool> IsMenuPhasesAvailable()
        {
            return await PatientMenuRepository.Instance.IsMenuPhasesAvailable();
        }
    }
}
