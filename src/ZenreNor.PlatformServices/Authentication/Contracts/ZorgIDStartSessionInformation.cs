using System;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    /// <summary>
    /// Encapsulates StartSessionInformation.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class ZorgIDStartSessionInformation
    {
        /// <summary>
        /// The authToken to use for starting a session.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string AuthToken { get; set; }

        /// <summary>
        /// The message that can be used start the applicationSession.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string StartAppInformation { get; set; }
    }
}
