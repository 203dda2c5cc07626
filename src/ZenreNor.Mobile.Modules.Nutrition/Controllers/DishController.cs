/*
 * Exposes two dish screens as pairs of actions: a selection list fed by a data provider, and a
 * details page for one dish. Each View action binds a lazily built view model to its view
 * interface. The matching Show action routes by name to that View action and declares what the
 * screen hands back: a dish list from the selection screen, or a single dish from the details
 * page.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nutrition.Controllers.Base;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels;
using ZenreNor.MacAllan;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Nutrition.Controllers
{
	public class DishController : NutritionBaseController
	{
		[UsesServiceCallDefinition(typeof(GetDishesServiceCallDefinition))]
		public ViewResult DishSelectionView(ISupportsDataProvider dataProvider)
			=> View<IDishSelectionView>(() => new DishSelectionViewModel(dataProvider));

		[UsesServiceCallDefinition(typeof(GetDishesServiceCallDefinition))]
		public ShowViewResult<IEnumerable<Dish>> ShowDishSelectionView(ISupportsDataProvider dataProvider)
			=> ShowView<IEnumerable<Dish>>($"{Name}/DishSelectionView", dataProvider);

		[UsesServiceCallDefinition(typeof(GetDishesServiceCallDefinition))]
		public ViewResult DishDetailsView(Dish dish)
			=> View<IDishDetailsView>(() => new DishDetailsViewModel(dish));

		[UsesServiceCallDefinition(typeof(GetDishesServiceCallDefinition))]
		public ShowViewResult<Dish> ShowDishDetailsView(Dish dish)
			=> ShowView<Dish>($"{Name}/DishDetailsView", dish);
	}
}
