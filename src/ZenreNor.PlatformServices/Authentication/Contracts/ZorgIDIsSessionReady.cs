using System;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    /// <summary>
    /// Encapsulates SessionReady information.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class ZorgIDIsSessionReady
    {
        /// <summary>
        /// A value indicating whether a ZorgID session is available.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool IsSessionAvailable { get; set; }
        
        /// <summary>
        /// A value indicating whether a ZorgID session is ready.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool IsSessionReady { get; set; }
    }
}
