using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels
{
    /// <summary>
    /// Details <see cref="ObjectViewModel{T}"/> for a <see cref="Dish"/> object.
    /// </summary>
    public class DishDetailsViewModel : ObjectViewModel<Dish>
    {
        /// <summary>
        /// The dish is handed in ready, so this view model needs no data loading of its own.
        /// </summary>
        public DishDetailsViewModel(Dish currentObject) : base(currentObject)
        {
        }
    }
}
