using System;
using ZenreNor.PlatformServices.Shared.Common;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    /// <summary>
    /// Encapsulates <see cref="AuthenticationRequestInfo">authentication request information</see> for a WS-Federation request.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class WSFederationRequestInfo : AuthenticationRequestInfo
    {
        /// <summary>
        /// The destination <see cref="Uri" /> for the request.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Uri Destination { get; set; }
        
        /// <summary>
        /// The data to send with the request.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Data { get; set; }
    }
}
