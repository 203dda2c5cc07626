/*
 * Offers a selection screen for a meal moment on a date, fed by a data provider.
 * ShowMealMomentOnDateView routes by name to MealMomentOnDateView, which builds its view model
 * lazily, and declares MealMomentOnDate as the value the screen returns.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nutrition.Controllers.Base;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Nutrition.Controllers
{
	public class MealMomentOnDateController : NutritionBaseController
	{
		public ViewResult MealMomentOnDateView(DataProvider dataProvider)
			=> View<IMealMomentOnDateSelectionView>(() => new MealMomentOnDateSelectionViewModel(dataProvider));

		public ShowViewResult<MealMomentOnDate> ShowMealMomentOnDateView(DataProvider dataProvider)
			=> ShowView<MealMomentOnDate>($"{Name}/MealMomentOnDateView", dataProvider);
	}
}
