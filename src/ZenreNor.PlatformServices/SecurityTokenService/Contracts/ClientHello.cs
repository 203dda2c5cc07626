namespace ZenreNor.PlatformServices.SecurityTokenService.Contracts
{
    using System;
    using System.Runtime.Serialization;
    using ZenreNor.PlatformServices.Extensions;

    /// <summary>
    /// This is the initial message to kick off the channel resume/renew process.
    /// The server will respond with the <see cref="ServerHello.Challenge"/> member and we will continue from there.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class ClientHello
    {
        /* Deprecated/obsolete */
        [DataMember(Name = "PreferCertificatePinning", EmitDefaultValue = true, IsRequired = false)]
        private bool _legacyPreferCertificatePinning = false;

        /// <summary>
        /// Serialized through the field rather than the property, so setting the property's value
        /// here does not touch the legacy flag.
        /// </summary>
        [DataMember(Name = "RequestCertificatePinningThumbprints", EmitDefaultValue = true, IsRequired = false)]
        private RequestCertificatePinningThumbprintsMode _requestCertificatePinningThumbprints;

        /// <summary>
        /// See <see cref="ServerHelloCertificateReturnMode"/>.
        /// </summary>
        [DataMember]
        public ServerHelloCertificateReturnMode ReturnCertificate { get; set; }

        /// <summary>
        /// Controls whether a hash of the server certificate is returned in the <see cref="ServerHello"/>.
        /// </summary>
        public RequestCertificatePinningThumbprintsMode RequestCertificatePinningThumbprints
        {
            get => _requestCertificatePinningThumbprints;
            set
            {
                // Keeps the legacy boolean in step so older readers still see pinning requested:
                // Single or Multiple sets it true, None sets it false.
                _legacyPreferCertificatePinning = value != RequestCertificatePinningThumbprintsMode.None;
                _requestCertificatePinningThumbprints = value;
            }
        }

        /// <summary>
        /// Called by the serializer after combining data from the fields available.
        /// As per the docs, any exceptions thrown from here will bubble up and be thrown by the deserializer.
        /// </summary>
        [OnDeserialized]
        private void AfterDeserialization(StreamingContext context)
        {
            // A message from an older sender carries only the legacy flag; a true flag with mode
            // None is read as Single. An explicit mode is never overwritten.
            if (_legacyPreferCertificatePinning && _requestCertificatePinningThumbprints == RequestCertificatePinningThumbprintsMode.None)
                _requestCertificatePinningThumbprints = RequestCertificatePinningThumbprintsMode.Single;
        }
    }

    /// <summary>
    /// None must stay first, as it is the default value and means no thumbprints are requested.
    /// </summary>
    public enum RequestCertificatePinningThumbprintsMode
    {
        None,
        Single,
        Multiple,
    }

    /// <summary>
    /// None must stay first, as it is the default and means no certificate is returned.
    /// </summary>
    public enum ServerHelloCertificateReturnMode
    {
        None,

        EndCertificateOnly,

        EntireChain,

        /// <summary>
        /// Return the entire chain except the root.
        /// End certificate is always first,
        /// root is not included (even if the chain is transitive and doesn't go all the way to a self-signed root).
        /// </summary>
        ExcludeRoot,
    }
}
