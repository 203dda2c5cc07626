using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// The choice of a multimedia action.
    /// </summary>
    public interface IMobileActionsView : IView
    {
    }
}
