using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Dossier.Publics.Views
{
    /// <summary>
    /// The widget listing the patient's core data.
    /// </summary>
    public interface IDossierCoreDataWidgetView : IView
    {
    }
}
