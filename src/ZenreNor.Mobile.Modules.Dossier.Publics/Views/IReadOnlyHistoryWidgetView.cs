using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Dossier.Publics.Views
{
    /// <summary>
    /// The read-only widget listing the patient's history.
    /// </summary>
    public interface IReadOnlyHistoryWidgetView : IView
    {
    }
}
