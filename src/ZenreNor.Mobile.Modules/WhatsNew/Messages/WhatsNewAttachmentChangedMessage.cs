/*
 * Carries an IWhatsNewMessageHolder as an IMessage. The constructor stores the holder through the
 * public property, and callers can still replace it afterwards through that same setter.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;


namespace ZenreNor.Mobile.Modules.WhatsNew.Messages
{
	public class WhatsNewAttachmentChangedMessage : IMessage
	{
		private IWhatsNewMessageHolder _whatsNewMessageHolder;
		// ReSharper disable once MemberCanBePrivate.Global
		public IWhatsNewMessageHolder WhatsNewMessageHolder
		{
			get { return this._whatsNewMessageHolder; }
			set { this._whatsNewMessageHolder = value; }
		}

		public WhatsNewAttachmentChangedMessage(IWhatsNewMessageHolder whatsNewMessageHolder)
		{
			this.WhatsNewMessageHolder = whatsNewMessageHolder;
		}
	}
}
