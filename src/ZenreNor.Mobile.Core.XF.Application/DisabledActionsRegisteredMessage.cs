namespace ZenreNor.Mobile.Core.XF.Application
{
	/// <summary>
	/// DisabledActionsRegisteredMessage is a message that can be send via <see cref="ZenreNor.Mobile.Core.Services.Interface.IMessageBus"/> if all disabled actions are retrieved.
	/// </summary>
	sealed class DisabledActionsRegisteredMessage : IMessage
	{
	}
}
