/*
 * Builds service callers for dish lookups: each method wraps a call definition built from its
 * argument in a caller from the inherited Factory, using the collection or single-object variant
 * to match the result. Instance casts the registered IDishRepository to this class, so another
 * registered implementation makes that cast throw.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Nutrition.Repositories
{
	/// <inheritdoc cref="IDishRepository"/>
	public class DishRepository : Repository, IDishRepository
	{
		/// <summary>
		/// Gets the <see cref="DishRepository"/> instance from the service locator.
		/// </summary>
		/// <value>
		/// Thet concrete <see cref="DishRepository"/>.
		/// </value>
		public static DishRepository Instance => (DishRepository) ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IDishRepository>();

		/// <inheritdoc/>
		public IServiceCaller<IEnumerable<Dish>> GetDishes(string searchCriteria)
		{
			// The search text is passed to the definition unchanged, with no trimming or null
			// check here.
			return Factory.CreateCollectionServiceCaller<Dish>(new GetDishesServiceCallDefinition(searchCriteria));
		}

		/// <inheritdoc/>
		public IServiceCaller<Dish> GetDish(HiXObjectReference dishId)
		{
			// A single-object caller, because one dish reference yields one Dish.
			return Factory.CreateObjectServiceCaller<Dish>(new GetDishServiceCallDefinition(dishId));
		}

		/// <inheritdoc/>
		public IServiceCaller<IEnumerable<Dish>> GetAdditionalDishesForMenuInput(HiXObjectReference menuTemplateId)
		{
			// Keyed by a menu template reference rather than a dish reference, and returns a
			// collection.
			return Factory.CreateCollectionServiceCaller<Dish>(new GetAdditionalDishesForMenuInputServiceCallDefinition(menuTemplateId));
		}
	}
}
