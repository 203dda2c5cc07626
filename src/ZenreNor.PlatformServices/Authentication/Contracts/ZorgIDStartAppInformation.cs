using System;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    /// <summary>
    /// Encapsulates StartAppInformation.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class ZorgIDStartAppInformation
    {
        /// <summary>
        /// A value indicating whether a ZorgID session is available.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool IsSessionAvailable { get; set; }

        /// <summary>
        /// The message that can be used to start the intended application.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string StartAppInformation { get; set; }
    }
}
