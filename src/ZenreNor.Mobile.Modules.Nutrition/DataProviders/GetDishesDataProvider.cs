/*
 * Supplies the dish list provider: it wraps the repository's GetDishes caller, given string.Empty,
 * in a DataProvider that tracks the caller's status, and returns it as an already completed task.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;

namespace ZenreNor.Mobile.Modules.Nutrition.DataProviders
{
	internal class GetDishesDataProvider : ISupportsDataProvider
	{
		public Task<DataProvider> RetrieveDataProviderAsync()
			=> Task.FromResult(DataProvider.CreateWithServiceCallerStatus(DishRepository.Instance.GetDishes(string.Empty)));
	}
}
