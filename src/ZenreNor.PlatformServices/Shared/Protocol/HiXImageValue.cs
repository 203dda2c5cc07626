namespace ZenreNor.PlatformServices.Shared.Protocol
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents an image to be returned
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class HiXImageValue
    {
        /// <summary>
        /// The serializer builds instances through this constructor and then fills Key and Data
        /// from the stream, so neither null check below runs on deserialized data.
        /// </summary>
        private HiXImageValue()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="key">ImageKey</param>
        /// <param name="data">The raw image bytes</param>
        public HiXImageValue(HiXImageKey key, byte[] data)
        {
            // Both parts are required here. The single-argument constructors below cover the
            // key-only and data-only cases.
            if (key == null)
                throw new ArgumentNullException("key");
            if (data == null)
                throw new ArgumentNullException("data");

            this.Key = key;
            this.Data = data;
        }

        /// <summary>
        /// Constructor for key only image
        /// </summary>
        /// <param name="key">The ImageKey </param>
        public HiXImageValue(HiXImageKey key)
        {
            if (key == null)
                throw new ArgumentNullException("key");

            // Data stays null, which is what makes IsKeyOnly return true for this instance.
            this.Key = key;
        }

        /// <summary>
        /// Constructor for value only image (Use only for form images)
        /// </summary>
        /// <param name="data">The raw image bytes</param>
        public HiXImageValue(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            // Key stays null and is left out of the output because its member sets
            // EmitDefaultValue to false.
            this.Data = data;
        }

        /// <summary>
        /// Gets the key for the image
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public HiXImageKey Key { get; private set; }

        /// <summary>
        /// Returns true if only key section is set
        /// </summary>
        public bool IsKeyOnly
        {
            get
            {
                // Only the absence of Data is checked, so an instance with neither key nor data
                // also counts as key-only.
                return this.Data == null;
            }
        }

        /// <summary>
        /// Gets the raw image bytes
        /// </summary>
        [DataMember]
        public byte[] Data { get; private set; }

    }
}
