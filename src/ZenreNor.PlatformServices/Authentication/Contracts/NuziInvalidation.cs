using System;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    /// <summary>
    /// Encapsulates an invalidation for Nuzi.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class NuziInvalidation
    {
        /// <summary>
        /// The reason for the invalidation.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Reason { get; set; }

        /// <summary>
        /// The token id.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string TokenId { get; set; }

        /// <summary>
        /// The token sid.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string TokenSid { get; set; }
    }
}
