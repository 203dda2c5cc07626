using System;
using ZenreNor.PlatformServices.Client.Connectivity;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Authentication
{
    /// <summary>
    /// Helpers for the exceptions that the connection to the server throws.
    /// </summary>
    internal static class HiXCommunicationExceptionExtentions
    {
        /// <summary>
        /// Gets whether the exception, or one of its inner exceptions, was thrown by the connection to the server.
        /// </summary>
        public static bool IsHiXCommunicationException(Exception exception)
        {
            return Find<ConnectionProviderException>(exception) != null;
        }

        /// <summary>
        /// Gets the HTTP status code the server answered with, or null when the exception carries none.
        /// </summary>
        public static int? GetHttpCode(this Exception exception)
        {
            return Find<HttpConnectionProviderException>(exception)?.HttpCode;
        }

        /// <summary>
        /// Gets the fault the server answered with, or null when the exception carries none.
        /// </summary>
        public static IPlatformServicesFault GetServiceFault(this Exception exception)
        {
            return Find<HttpConnectionProviderException>(exception)?.ServiceFault;
        }

        private static TException Find<TException>(Exception exception) where TException : Exception
        {
            for (var current = exception; current != null; current = current.InnerException)
            {
                if (current is TException found)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
