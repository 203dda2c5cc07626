using System.Collections.Generic;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using ZenreNor.Mobile.Modules.Dcr.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Dcr.ViewModels
{
	/// <summary>
	///     Derived type of <see cref="CollectionViewModel{T}" /> who can retrieve a list of primary care episodes.
	/// </summary>
	public class PrimaryCareEpisodesViewModel : CollectionViewModel<IPrimaryCareEpisode>, ISupportsDataProvider
	{
		/// <inheritdoc cref="CollectionViewModel{T}" />
		protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
		{
			// The view model is its own only data provider, so the collection comes only from
			// RetrieveDataProviderAsync.
			yield return this;
		}

		/// <inheritdoc />
		public Task<DataProvider> RetrieveDataProviderAsync()
		{
			// No filtering or sorting is set here; the repository's service caller decides which
			// episodes are returned and in what order.
			var repository = RepositoryService.GetRepository<IPrimaryCareRepository>();
			return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(repository.GetPrimaryCareEpisodesServiceCaller()));
		}
	}
}
