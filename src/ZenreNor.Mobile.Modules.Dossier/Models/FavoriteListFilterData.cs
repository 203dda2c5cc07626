using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Dossier.Repositories;

namespace ZenreNor.Mobile.Modules.Dossier.Models
{
	/// <summary>
	/// Model for the favorite list filter data.
	/// </summary>
	public class FavoriteListFilterData : Notifier
	{
		private IObjectModel _defaultList;
		private ObservableCollection<IObjectModel> _favoriteLists;

		/// <summary>
		/// Gets or sets the default list.
		/// </summary>
		/// <value>The default list.</value>
		public IObjectModel DefaultList
		{
			get => _defaultList;
			set
			{
				_defaultList = value;
				RaisePropertyChanged("DefaultList");
			}
		}

		/// <summary>
		/// Gets or sets the favorite lists.
		/// </summary>
		/// <value>The favorite lists.</value>
		public ObservableCollection<IObjectModel> FavoriteLists
		{
			get => _favoriteLists;
			set
			{
				_favoriteLists = value;
				RaisePropertyChanged("FavoriteLists");
			}
		}

		/// <summary>
		/// Initializes the FavoriteListFilterData.
		/// </summary>
		public async Task InitalizeAsync()
		{
			// The data is loaded only once. Later calls keep the existing lists, even an empty
			// list left by a failed call.
			if (FavoriteLists != null)
			{
				return;
			}

			var favoritesListsResult = await FavoriteListRepository.Instance.GetFavoriteListsServiceCaller().ExecuteAsync();

			if (favoritesListsResult.DidExecute && favoritesListsResult.Result != null)
			{
				FavoriteLists = new ObservableCollection<IObjectModel>(favoritesListsResult.Result);
				// The first list becomes the default. With an empty result it is null, which stops
				// FavoriteListFilter from building its filter.
				DefaultList = FavoriteLists.FirstOrDefault();
			}
			else
			{
				// An empty collection marks the load as done, so it is not retried.
				FavoriteLists = new ObservableCollection<IObjectModel>();
			}
		}
	}
}
