/*
 * Message that carries one IServiceCaller, fixed at construction and never changed afterwards.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Mvvm
{
	internal class ServiceCallerChangedMessage : IMessage
	{
		public ServiceCallerChangedMessage(IServiceCaller caller)
		{
			// The caller is stored without a null check, so Caller can be null.
			Caller = caller;
		}

		public IServiceCaller Caller { get; }
	}
}
