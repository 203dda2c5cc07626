/*
 * A menu action for a What's New message: text and handler go to the ItemAction base with null as
 * the third argument, and the message is stored beside them.
 */
using System;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;

namespace ZenreNor.Mobile.Modules.WhatsNew.Models
{
  public class WhatsNewItemAction : ItemAction
  {
    private IWhatsNewMessage WhatsNewMessage;

    public WhatsNewItemAction(string text, Action<object> execute, IWhatsNewMessage whatsNewMessage) : base(text, execute, null)
    {
      WhatsNewMessage = whatsNewMessage;
    }

    public override void Execute(object parameter)
    {
      base.Execute(parameter);
    }
  }
}
