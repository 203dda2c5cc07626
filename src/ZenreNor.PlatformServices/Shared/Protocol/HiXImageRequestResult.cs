namespace ZenreNor.PlatformServices.Shared.Protocol
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Pairs an image request with the image returned for it.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class HiXImageRequestResult
    {
        /// <summary>
        /// Gets or sets the request this result answers.
        /// </summary>
        [DataMember]
        public HiXImageRequest Request { get; set; }

        /// <summary>
        /// Gets or sets the returned image.
        /// </summary>
        [DataMember]
        public HiXImageValue Value { get; set; }
    }
}
