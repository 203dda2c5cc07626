namespace ZenreNor.PlatformServices.Shared.Protocol
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Requests one image by its key, optionally in a given style and size.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class HiXImageRequest
    {
        /// <summary>
        /// Gets or sets the key of the requested image.
        /// </summary>
        [DataMember]
        public HiXImageKey Key { get; set; }

        /// <summary>
        /// Gets or sets the requested style; null leaves it to the server.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public HiXImageStyle? ImageStyle { get; set; }

        /// <summary>
        /// Gets or sets the requested width in pixels; null leaves it to the server.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public int? ImageWidth { get; set; }

        /// <summary>
        /// Gets or sets the requested height in pixels; null leaves it to the server.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public int? ImageHeight { get; set; }
    }
}
