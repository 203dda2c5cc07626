using ZenreNor.Mobile.Modules.Dossier.Publics.Views;
using ZenreNor.Mobile.Modules.Dossier.ViewModels;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Dossier.Controllers {
    /// <summary>
    /// Action controller for the favorite lists.
    /// </summary>
    internal sealed class FavoriteListController : ActionController {
        /// <summary>
        /// Gets the favorite lists view, the start page's entry for the user's favorite lists.
        /// </summary>
        [ActionText("Dossier/FavoriteLists_Title")]
        public ViewResult GetFavoriteListsView() {
            return new ViewResult<IFavoriteListsView>(() => new FavoriteListsViewModel());
        }
    }
}
