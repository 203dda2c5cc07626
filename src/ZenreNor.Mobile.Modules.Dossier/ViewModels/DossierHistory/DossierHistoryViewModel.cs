/*
 * Drives the full dossier history screen. One DossierHistoryDataProvider supplies the items, and
 * filter changes and the other-history command each adjust that provider before reloading through
 * RetrieveDataAsync. Filter data is loaded during initialization.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Dossier.Models;

namespace ZenreNor.Mobile.Modules.Dossier.ViewModels.DossierHistory
{
	public class DossierHistoryViewModel : CollectionViewModel<IViewViewModelPair>
	{
		private DossierHistoryFilterData _filterData;
		public DossierHistoryFilterData FilterData
		{
			get => _filterData;
			private set
			{
				_filterData = value;
				RaisePropertyChanged(nameof(FilterData));
			}
		}

		public AsyncCommand ShowOtherHistoryCommand { get; set; }

		public DossierHistoryDataProvider DossierHistoryDataProvider { get; }

		public DossierHistoryViewModel()
		{
			DossierHistoryDataProvider = new DossierHistoryDataProvider();
			FilterData = new DossierHistoryFilterData();
			ShowOtherHistoryCommand = new AsyncCommand(async obj => await DisplayOtherProblemsAsync());
			// The button for showing other history starts out visible, and
			// DisplayOtherProblemsAsync later changes the provider's visibility state.
			DossierHistoryDataProvider.IsOtherHistoryButtonVisible = true;
		}

		protected override async Task InitializeDataAsync()
		{
			await FilterData.InitializeAsync();
		}

		public override async Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, PlatformServices.Shared.Protocol.Filters.FilterSet set)
		{
			await base.ApplyFilterAsync(changedFilters, allFilters, set);
			// Values are pushed to the provider and the data is reloaded only when both the
			// provider's filter and FilterData exist. Otherwise only the base filter handling
			// runs.
			if (DossierHistoryDataProvider.Filter != null && FilterData != null)
			{
				await DossierHistoryDataProvider.SetFilterValuesAsync(changedFilters);
				await RetrieveDataAsync();
			}
		}

		protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
		{
			yield return DossierHistoryDataProvider;
		}

		public async Task DisplayOtherProblemsAsync()
		{
			// Visibility is updated on the provider first, so the reload that follows uses the new
			// state.
			DossierHistoryDataProvider.SetOtherProblemsVisibility();
			await RetrieveDataAsync();
		}
	}
}
