using System;
using System.Collections.Generic;

namespace ZenreNor.PlatformServices.Authentication.Contracts.EmdConnect
{
    /// <summary>
    /// Encapsulates the emdConnect ServerSettings.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class EmdConnectServerSettings
    {
        /// <summary>
        /// The issuer to check all requests against.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Issuer { get; set; }
        
        /// <summary>
        /// List of predefined client apps where the list can be expanded.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public List<EmdConnectClient> Clients { get; set; }
        
        /// <summary>
        /// The time interval for which the server allows an old session to be refreshed to a new session, without needing the healthbox to initiate a new session.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public TimeSpan ServerSessionDuration { get; set; }
    }
}
