using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Dossier.Publics.Views
{
    /// <summary>
    /// The patient's dossier history.
    /// </summary>
    public interface IDossierHistoryView : IView
    {
    }
}
