using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.WhatsNew.Publics.Views
{
    /// <summary>
    /// The attachment of a what's new message, paged through the messages.
    /// </summary>
    public interface IWhatsNewAttachmentView : IView
    {
    }
}
