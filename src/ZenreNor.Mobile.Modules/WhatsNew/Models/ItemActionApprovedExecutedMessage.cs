/*
 * IMessage that carries a single IWhatsNewMessage. The constructor sets it, and the get-only
 * property keeps the reference fixed after construction.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;

namespace ZenreNor.Mobile.Modules.WhatsNew.Models
{
	public class ItemActionApprovedExecutedMessage : IMessage
	{
		public IWhatsNewMessage WhatsNewMessage { get; }

		public ItemActionApprovedExecutedMessage(IWhatsNewMessage whatsNewMessage)
		{
			this.WhatsNewMessage = whatsNewMessage;
		}
	}
}
