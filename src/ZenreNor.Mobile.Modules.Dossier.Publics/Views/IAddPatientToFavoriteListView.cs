using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Dossier.Publics.Views
{
    /// <summary>
    /// The view to add a patient to one of the user's favorite lists.
    /// </summary>
    public interface IAddPatientToFavoriteListView : IView
    {
    }
}
