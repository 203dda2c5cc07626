using System;
using System.Net.Http;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// The (minimum) Http protocol versions to be used for requests from a handler.
    /// Combine the values to achieve multiple minimum versions.
    /// </summary>
    [Flags]
    public enum HttpProtocol
    {
        /// <summary>
        /// Zero means no minimum version is requested, so testing it with HasFlag always succeeds.
        /// </summary>
        Default = 0b00000000,
        Http11  = 0b00000001,
        /// <summary>
        /// Each value is a single bit, so Http11 | Http2 yields 3 and both minimums can be checked
        /// independently.
        /// </summary>
        Http2   = 0b00000010,
    }
}
