/*
 * Sends and subscribes typed messages through the Xamarin.Forms MessagingCenter, using the message
 * type's full name as the key so both sides match by type alone. Every call holds one shared lock
 * per instance.
 */
using System;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Services
{
	/// <summary>
	/// Aanbieder implementatie voor de <see cref="IMessagingService"/>.
	/// </summary>
	public class MessagingService : IMessagingService
	{
		/// <summary>
		/// De synclock
		/// </summary>
		private readonly object _syncLock = new object();

		/// <inheritdoc />
		void IMessagingService.Send<TMessage>(TMessage message, object sender)
		{
			// A null sender becomes a new object, so the send goes through but reaches no
			// subscriber that filters on a particular sender.
			sender = sender == null ? new object() : sender;
			lock (_syncLock)
			{
				MessagingCenter.Send(sender, typeof(TMessage).FullName, message);
			}
		}

		/// <inheritdoc />
		void IMessagingService.Subscribe<TMessage>(object subscriber, Action<object, TMessage> callback, object sender)
		{
			lock (_syncLock)
			{
				MessagingCenter.Subscribe(subscriber, typeof(TMessage).FullName, callback, sender);
			}
		}

		/// <inheritdoc />
		void IMessagingService.Subscribe<TMessage>(object subscriber, Action<TMessage> callback, object sender)
		{
			// The wrapper drops the sender, letting a message-only callback sit under the same
			// key.
			Action<object, TMessage> forwarder = (obj, message) => { callback(message); };

			lock (_syncLock)
			{
				MessagingCenter.Subscribe(subscriber, typeof(TMessage).FullName, forwarder, sender);
			}
		}

		/// <inheritdoc />
		void IMessagingService.Unsubscribe<TMessage>(object subscriber)
		{
			lock (_syncLock)
			{
				// Type arguments object and TMessage match what both Subscribe overloads register.
				MessagingCenter.Unsubscribe<object, TMessage>(subscriber, typeof(TMessage).FullName);
			}
		}
	}
}
