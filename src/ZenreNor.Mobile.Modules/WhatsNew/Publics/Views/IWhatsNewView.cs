using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.WhatsNew.Publics.Views
{
    /// <summary>
    /// The overview of the user's what's new messages.
    /// </summary>
    public interface IWhatsNewView : IView
    {
    }
}
