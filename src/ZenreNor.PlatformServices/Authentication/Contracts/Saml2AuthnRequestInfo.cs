using System;
using ZenreNor.PlatformServices.Shared.Common;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    /// <summary>
    /// Encapsulates <see cref="AuthenticationRequestInfo">authentication request information</see> for a SAML 2.0 authentication request.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class Saml2AuthnRequestInfo : AuthenticationRequestInfo
    {
        /// <summary>
        /// The destination <see cref="Uri" /> for the request.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Uri Destination { get; set; }

        /// <summary>
        /// The <see cref="Saml2Binding">binding type</see> to use for the request.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Saml2Binding Binding { get; set; }
        
        /// <summary>
        /// The data to send with the request.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Data { get; set; }
    }
}
