/*
 * Holds one What's New message behind a change-notifying property, so a binding can follow the
 * holder while the message inside it is replaced.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;
using System.Runtime.CompilerServices;

namespace ZenreNor.Mobile.Modules.WhatsNew.Models
{
  public class WhatsNewMessageHolder : Notifier, IWhatsNewMessageHolder
  {
    private IWhatsNewMessage _whatsNewMessage;
    public IWhatsNewMessage WhatsNewMessage
    {
      get
      {
        return _whatsNewMessage;
      }
      set
      {
        _whatsNewMessage = value;
        RaisePropertyChanged(nameof(WhatsNewMessage));
      }
    }

    public WhatsNewMessageHolder(IWhatsNewMessage whatsNewMessage)
    {
      WhatsNewMessage = whatsNewMessage;
    }
  }
}
