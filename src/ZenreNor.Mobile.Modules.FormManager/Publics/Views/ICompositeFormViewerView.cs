using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.FormManager.Publics.Views
{
    /// <summary>
    /// Shows the screens of a composite form.
    /// </summary>
    public interface ICompositeFormViewerView : IView
    {
    }
}
