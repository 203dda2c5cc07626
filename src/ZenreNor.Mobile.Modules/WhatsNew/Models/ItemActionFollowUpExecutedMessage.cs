/*
 * IMessage wrapping one IWhatsNewMessage. The constructor supplies it, and the get-only property
 * means nothing can reassign it later.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;

namespace ZenreNor.Mobile.Modules.WhatsNew.Models
{
	public class ItemActionFollowUpExecutedMessage : IMessage
	{
		public IWhatsNewMessage WhatsNewMessage { get; }

		public ItemActionFollowUpExecutedMessage(IWhatsNewMessage whatsNewMessage)
		{
			this.WhatsNewMessage = whatsNewMessage;
		}
	}
}
