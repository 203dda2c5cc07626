namespace ZenreNor.Mobile.Core.Messages
{
    using System;

    /// <summary>Basis voor berichten die aangeven dat een handeling gefaald is.</summary>
    public abstract class BaseFailedMessage : IMessage
    {
        /// <summary>
        /// Construeert een nieuw exemplaar van het <see cref="BaseFailedMessage" /> type.
        /// </summary>
        /// <param name="message">De melding.</param>
        /// <param name="exception">De exception.</param>
        protected BaseFailedMessage(string message, Exception exception)
        {
            Message = message;
            Exception = exception;
        }

        /// <summary>De melding.</summary>
        public string Message { get; }

        /// <summary>De exception.</summary>
        public Exception Exception { get; }
    }
}
