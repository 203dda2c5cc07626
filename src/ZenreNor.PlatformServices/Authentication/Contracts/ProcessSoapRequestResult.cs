using System;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    /// <summary>
    /// Encapsulates the result of a <see cref="FederatedAuthenticationMethod">authentication method</see> processing a SOAP request.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class ProcessSoapRequestResult
    {
        /// <summary>
        /// The <see cref="SoapResponse"/> received from the <see cref="FederatedAuthenticationMethod">authentication method</see>.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public SoapResponse Response { get; set; }

        /// <summary>
        /// The <see cref="SoapRequestInfo"/> received from the <see cref="FederatedAuthenticationMethod">authentication method</see>.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public SoapRequestInfo Info { get; set; }
    }
}
