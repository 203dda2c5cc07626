using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Dossier.Publics.Views
{
    /// <summary>
    /// The user's favorite lists with their patients.
    /// </summary>
    public interface IFavoriteListsView : IView
    {
    }
}
