using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Interfaces
{
    /// <summary>
    /// An object that belongs to a patient in the nutrition module.
    /// </summary>
    public interface ISupportPatient
    {
        /// <summary>
        /// The patient.
        /// </summary>
        IPatientSelectionNutritionData Patient { get; }
    }
}
