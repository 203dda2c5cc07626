using System;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// An exception that is thrown when a communication error occurs in the used connection provider.
    /// </summary>
    /// <remarks>
    /// The properties <see cref="JsonMessageFaultException.ErrorDetails"/> and <see cref="JsonMessageFaultException.Reason"/> can be used
    /// to receive information about the occurred error.
    /// </remarks>
    public class ConnectionProviderException : JsonMessageFaultException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionProviderException"/> class.
        /// </summary>
        /// <param name="message">
        /// The message that describes the error.
        /// </param>
        public ConnectionProviderException(string message)
            : base(message, null)
        {
        }

        /// <summary>
        /// Internal, so only this library can attach a fault and an inner cause; code outside it
        /// can create the exception with a message alone.
        /// </summary>
        internal ConnectionProviderException(string message, IPlatformServicesFault fault, Exception innerException)
            : base(message, fault, innerException)
        {
        }
    }
}
