using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dossier.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Dossier.Models
{
	/// <summary>
	/// Builds the filter groups for the favourite lists view: a list picker, plus an optional "show
	/// all" toggle.
	/// </summary>
	public class FavoriteListFilter : Notifier
	{
		private IObjectModel _selectedFavoriteList;
		private bool? _showAll;
		private FavoriteListFilterData _filterData;
		/// <summary>
		/// This field is public, so writing to it directly bypasses the property-changed
		/// notification raised by FilterGroups.
		/// </summary>
		public IEnumerable<FilterGroup> _filterGroups;

		/// <summary>
		/// Gets the resource service (Lazy initializer pattern)
		/// </summary>
		/// <value>The lookup service</value>
		protected IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

		/// <summary>
		/// Gets or sets the selected favorite list.
		/// </summary>
		/// <value>The selected favorite list.</value>
		public IObjectModel SelectedFavoriteList
		{
			get => _selectedFavoriteList;
			set
			{
				_selectedFavoriteList = value;
				RaisePropertyChanged("SelectedFavoriteList");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to filter on all lists or only lists created by user.
		/// </summary>
		/// <value>True if showing all lists, otherwise false.</value>
		public bool? ShowAll 
		{
			get => _showAll;
			// Stays null until the repository reports that "show all" is available. After that it
			// is always true or false.
			private set => _showAll = value;
		}

		/// <summary>
		/// Gets the filter group.
		/// </summary>
		/// <value>The filter groups.</value>
		public IEnumerable<FilterGroup> FilterGroups
		{
			get => _filterGroups;
			private set
			{
				_filterGroups = value;
				RaisePropertyChanged(nameof(FilterGroups));
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FavoriteListFilter"/> class.
		/// </summary>
		/// <param name="filterData">The filter data.</param>
		public FavoriteListFilter(FavoriteListFilterData filterData)
		{
			_filterData = filterData;
		}

		/// <summary>
		/// Creates the filter asynchronous.
		/// </summary>
		public async Task CreateFilterAsync()
		{
			// No filter is built until the filter data has loaded both the lists and a default
			// list. An empty result leaves DefaultList null, so no filter appears.
			if (_filterData == null || _filterData.FavoriteLists == null || _filterData.DefaultList == null)
			{
				return;
			}

			var filter = new List<FilterGroup>();

			var filterGroup = new FilterGroup("", FilterType.Automatic);
			filterGroup.Add(GetFavoriteListFilterOption());

			if (await FavoriteListRepository.Instance.IsShowAllFavoriteListsAvailableAsync())
			{
				// ShowAll is set before the option is created, because the option takes its
				// initial value from ShowAll.
				ShowAll = false;
				filterGroup.Add(GetShowAllFilterOption());
			}

			filter.Add(filterGroup);
			FilterGroups = filter;
		}

		/// <summary>
		/// Gets the favorite list filter option.
		/// </summary>
		/// <returns>The favorite list filter option.</returns>
		public ObjectFilterOption GetFavoriteListFilterOption()
		{
			// Building the option also resets the selection to the default list.
			SelectedFavoriteList = _filterData.DefaultList;

			return new ObjectFilterOption("FavoriteLists", ResourceService.GetResource("Dossier", "FavoriteLists_FilterOption_Title"), _filterData.FavoriteLists, "[Description]", "", _filterData.DefaultList, null, FilterOperator.Equal, true, false, true, false);
		}

		/// <summary>
		/// Gets the show all filter option.
		/// </summary>
		/// <returns>The show all filter option.</returns>
		public BooleanFilterOption GetShowAllFilterOption()
		{
			return new BooleanFilterOption("ShowAll", ResourceService.GetResource("Application", "ShowAll"), null, ShowAll, true, false, true, false);
		}

		/// <summary>
		/// Sets the filter values.
		/// </summary>
		/// <param name="changedFilters">Changed filters.</param>
		public void SetFilterValues(List<IFilter> changedFilters)
		{
			foreach (var changedFilter in changedFilters)
			{
				switch (changedFilter.Id)
				{
					case "FavoriteLists":
						SelectedFavoriteList = (IObjectModel)changedFilter.SelectedObject;
						break;
					case "ShowAll":
						// Anything that is not a bool, including null, counts as false.
						ShowAll = (changedFilter.SelectedObject as bool?) ?? false;
						break;
				}
			}
		}
	}
}
