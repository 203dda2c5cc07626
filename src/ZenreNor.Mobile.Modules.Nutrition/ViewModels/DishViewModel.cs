/*
 * Loads one dish by its object reference when the view model initializes. It runs the menu
 * repository's dish service call and takes that call's Result as CurrentObject.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels
{
    public class DishViewModel : ObjectViewModel<IDish>
    {

        /// <summary>
        /// Reference kept from construction until InitializeDataAsync uses it.
        /// </summary>
        private HiXObjectReference _dishId;

        public DishViewModel(HiXObjectReference dishId)
        {
            _dishId = dishId;
        }

        protected override async Task InitializeDataAsync()
        {
            CurrentObject = (await MenuRepository.Instance
                .GetDishServiceCaller(_dishId)
                .ExecuteAsync()
                ).Result;
        }
    }
}
