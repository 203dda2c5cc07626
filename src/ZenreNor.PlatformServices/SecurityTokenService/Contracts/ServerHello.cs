namespace ZenreNor.PlatformServices.SecurityTokenService.Contracts
{
    using System;
    using System.Runtime.Serialization;
    using ZenreNor.PlatformServices.Extensions;

    /// <summary>
    /// This class represents the second message exchanged in the resume/renew process.
    /// It contains the data the client needs to initiate authentication.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class ServerHello
    {
        /* Deprecated/obsolete */
        [DataMember(Name = "CertificatePinningThumbprint", EmitDefaultValue = false, IsRequired = false)]
        internal byte[] _legacyCertificatePinningThumbprint;

        /// <summary>
        /// Only the two callbacks below are shown, and they touch only the thumbprint fields; the
        /// members from here on are plain data.
        /// </summary>
        [DataMember]
        public string SessionId { get; set; }

        [DataMember]
        public byte[] Challenge { get; set; }

        [DataMember]
        public long Timestamp { get; set; }

        [DataMember]
        public byte[] Signature { get; set; }

        [DataMember]
        public byte[] PublicKey { get; set; }

        [DataMember]
        public byte[][] Certificate { get; set; }

        /// <summary>
        /// <para>An array of certificate hashes.</para>
        /// <para>When present, it is a subset of hashes of all certificates in the chain.</para>
        /// <para>When a custom validator is set this parameter is not present. </para>
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public byte[][] CertificatePinningThumbprints { get; set; }

        /// <summary>
        /// Called by the serializer after combining data from the fields available.
        /// As per the docs, any exceptions thrown from here will bubble up and be thrown by the deserializer.
        /// </summary>
        [OnDeserialized]
        private void AfterDeserialization(StreamingContext context)
        {
            /** Turn legacy _CertificatePinningThumbprint back to new CertificatePinningThumbprints **/
            if (_legacyCertificatePinningThumbprint != null && CertificatePinningThumbprints != null)
            {
                /* This is really not good! */
                throw new Exception($"{nameof(_legacyCertificatePinningThumbprint)} and {nameof(CertificatePinningThumbprints)} are BOTH not null");
            }

            // A legacy single thumbprint becomes a one-element array, so readers only have to
            // handle CertificatePinningThumbprints.
            if (_legacyCertificatePinningThumbprint != null && CertificatePinningThumbprints == null)
            {
                // The array shares the same byte array instance; the field is then cleared so the
                // value is not held twice.
                CertificatePinningThumbprints = new[] { _legacyCertificatePinningThumbprint };

                /* For good measure, at this point legacy data is toast, so remove. */
                _legacyCertificatePinningThumbprint = null;
            }
        }
    }
}
