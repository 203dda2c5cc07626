using System;
using System.Collections.Generic;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    /// <summary>
    /// Encapsulates <see cref="AuthenticationRequestInfo">authentication request information</see> for a Oauth2 logout request.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class Oauth2LogoutRequestInfo : AuthenticationRequestInfo
    {
        /// <summary>
        /// The destination <see cref="Uri" /> for the request.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Uri Destination { get; set; }
        
        /// <summary>
        /// The <see cref="Oauth2LogoutMode">logout mode</see> to use for the request.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Oauth2LogoutMode Mode { get; set; }
        
        /// <summary>
        /// Additional non-default URL parameters to send to the OpenId Identity Provider
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Dictionary<string, string> DestinationParameters { get; set; }
    }
}
