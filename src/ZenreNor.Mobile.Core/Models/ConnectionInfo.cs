using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Core.Models
{
    /// <summary>
    /// Encapsulates information about how to connect to a HiX Core Gateway.
    /// </summary>
    [DataContract]
    public sealed class ConnectionInfo
    {
        /// <summary>
        /// Gets or sets the Provider String of the HiX Core Gateway.
        /// </summary>
        [DataMember]
        public string ProviderString { get; set; }

        /// <summary>
        /// Gets or sets the additional headers (in key-value pairs) that need to be passed to the HiX Core Gateway.
        /// </summary>
        [DataMember]
        public KeyValuePair<string, string>[] AdditionalHeaders { get; set; }

        /// <summary>
        /// Gets or sets whether or not to connect to the HiX Core Gateway using HiX-API-Strategy header.
        /// </summary>
        [DataMember]
        public bool UsingHASRelay { get; set; }

        /// <summary>
        /// For the serializer. With this constructor, UsingHASRelay stays false until it is set.
        /// </summary>
        public ConnectionInfo() { }

        /// <summary>
        /// Initializes this ConnectionInfo instance with the given provider strings and additional headers.
        /// </summary>
        /// <param name="providerString">The provider string.</param>
        /// <param name="additionalHeaders">An array of additional headers in key-value pairs like [collection of] and [name of sender].</param>
        public ConnectionInfo(
            string providerString,
            KeyValuePair<string, string>[] additionalHeaders = null)
        {
            this.ProviderString = providerString;
            this.AdditionalHeaders = additionalHeaders;
            // Relay mode follows from the header array's presence: an empty but non-null array
            // still turns it on.
            this.UsingHASRelay = this.AdditionalHeaders != null;
        }
    }
}
