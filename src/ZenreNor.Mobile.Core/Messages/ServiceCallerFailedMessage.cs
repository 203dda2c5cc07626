namespace ZenreNor.Mobile.Core.Messages
{
    using System;

    /// <summary>BasisBericht dat wordt uitgestuurd om aan te geven dat een service call gefaald is.</summary>
    public sealed class ServiceCallerFailedMessage : BaseFailedMessage
    {
        /// <summary>
        /// Construeert een nieuw exemplaar van het <see cref="ServiceCallerFailedMessage" /> type.
        /// </summary>
        /// <param name="message">De melding.</param>
        /// <param name="exception">De exception.</param>
        internal ServiceCallerFailedMessage( string message, Exception exception )
            : base( message, exception )
        {
        }
    }
}
