using System;

namespace ZenreNor.PlatformServices.Authentication.Contracts.EmdConnect
{
    /// <summary>
    /// Encapsulates the emdConnect client details.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class EmdConnectClient
    {
        /// <summary>
        /// This parameter is used to label the client application in the user interface.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Name { get; set; }
        
        /// <summary>
        /// Equal to the App link ID.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string ClientId { get; set; }
        
        /// <summary>
        /// The client URL where users are redirected when giving consent to the app.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Url { get; set; }
    }
}
