/*
 * Wraps a single PatientMenuDishDetails as the current object of an object view model typed to
 * ObjectModel, with no further behavior.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nutrition.Models;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels
{
    /// <inheritdoc />
    public class PatientMenuDishDetailsViewModel : ObjectViewModel<ObjectModel>
    {
        /// <inheritdoc />
        public PatientMenuDishDetailsViewModel(PatientMenuDishDetails patientMenuDish)
        {
            CurrentObject = patientMenuDish;
        }
    }
}
