using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.FormManager.Publics.Views
{
    /// <summary>
    /// Shows a title and an information text.
    /// </summary>
    public interface IInformationView : IView
    {
    }
}
