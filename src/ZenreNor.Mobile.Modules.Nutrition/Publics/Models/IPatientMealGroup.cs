using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Models
{
    /// <summary>
    /// The patient menus of a patient at a meal moment.
    /// </summary>
    public interface IPatientMealGroup : IObjectModel
    {
        /// <summary>
        /// The patient.
        /// </summary>
        IPatientSelectionNutritionData Patient { get; }
    }
}
