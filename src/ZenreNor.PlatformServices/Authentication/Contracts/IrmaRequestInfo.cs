using System;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    /// <summary>
    /// Encapsulates <see cref="AuthenticationRequestInfo">authentication request information</see> for an IRMA request.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class IrmaRequestInfo : AuthenticationRequestInfo
    {
        /// <summary>
        /// Web request info to create an Irma session with.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public WebRequestInfo SessionRequest { get; set; }
        
        /// <summary>
        /// The data received from the server.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string RequestResult { get; set; }
    }
}
