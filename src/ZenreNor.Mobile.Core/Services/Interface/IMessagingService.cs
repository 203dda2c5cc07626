using ZenreNor.Mobile.Core.Services;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Unsubscribe takes only a subscriber and a message type, so a subscriber registered for
    /// several message types must unsubscribe once for each type. A null sender, the default, sets
    /// no sender restriction. Passing a sender limits the callback to messages from that sender.
    /// Callbacks either receive the sender or only the message, depending on the overload.
    /// </summary>
    public interface IMessagingService
    {
        /// <summary>
        /// Sends the specified message.
        /// </summary>
        /// <typeparam name="TMessage">Message must implement <see cref="IMessage"/></typeparam>
        /// <param name="message">The message.</param>
        /// <param name="sender">The sender.</param>
        void Send<TMessage>(TMessage message, object sender = null) where TMessage : IMessage;

        /// <summary>
        /// Subscribes the specified subscriber.
        /// </summary>
        /// <typeparam name="TMessage">Message must implement <see cref="IMessage"/></typeparam>
        /// <param name="subscriber">The subscriber.</param>
        /// <param name="callback">The callback with the sender.</param>
        /// <param name="sender">The specific Sender to watch.</param>
        void Subscribe<TMessage>(object subscriber, System.Action<object, TMessage> callback, object sender = null) where TMessage : IMessage;

        /// <summary>
        /// Subscribes the specified subscriber.
        /// </summary>
        /// <typeparam name="TMessage">Message must implement <see cref="IMessage"/></typeparam>
        /// <param name="subscriber">The subscriber.</param>
        /// <param name="callback">The callback without the sender.</param>
        /// <param name="sender">The specific Sender to watch.</param>
        void Subscribe<TMessage>(object subscriber, System.Action<TMessage> callback, object sender = null) where TMessage : IMessage;

        /// <summary>
        /// Unsubscribes the specified subscriber.
        /// </summary>
        /// <typeparam name="TMessage">Message must implement <see cref="IMessage"/></typeparam>
        /// <param name="subscriber">The subscriber.</param>
        void Unsubscribe<TMessage>(object subscriber) where TMessage : IMessage;
    }
}
