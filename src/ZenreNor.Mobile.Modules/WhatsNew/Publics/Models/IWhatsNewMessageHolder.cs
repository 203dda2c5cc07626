namespace ZenreNor.Mobile.Modules.WhatsNew.Publics.Models
{
    /// <summary>
    /// Holds the what's new message shown on a page of the attachment view.
    /// </summary>
    public interface IWhatsNewMessageHolder
    {
        /// <summary>
        /// The message.
        /// </summary>
        IWhatsNewMessage WhatsNewMessage { get; set; }
    }
}
