using System;
using System.Collections.Generic;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    /// <summary>
    /// Encapsulates information for a SOAP request to be processed by the current authentication method.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    // Known types
    [System.Runtime.Serialization.KnownType(typeof(SoapLogoutRequestInfo))]
    public abstract class SoapRequestInfo
    {
        /// <summary>
        /// Base constructor for inheriting classes
        /// </summary>
        protected SoapRequestInfo ()
        {
        }
    }

    /// <summary>
    /// Identifies a session for logout.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class LogoutRequestInfoTokenIdentifier
    {
        /// <summary>
        /// The token id identifier.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string TokenId { get; set; }

        /// <summary>
        /// The token sid identifier.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string TokenSid { get; set; }
    }

    /// <summary>
    /// Encapsulates <see cref="SoapRequestInfo"/> for a SOAP logout request to be processed by the <see cref="FederatedAuthenticationMethod">current authentication method</see>.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class SoapLogoutRequestInfo : SoapRequestInfo
    {
        /// <summary>
        /// The list of <see cref="LogoutRequestInfoTokenIdentifier">token identifiers</see> to use for the logout request.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public List<LogoutRequestInfoTokenIdentifier> TokenIds
        {
            get
            {
                if (_tokenIds == null && _isSerializing == false)
                {
                    _tokenIds = new List<LogoutRequestInfoTokenIdentifier>();
                }
                else if (_isSerializing && _tokenIds != null && _tokenIds.Count == 0)
                {
                    return null;
                }

                return _tokenIds;
            }
            set { _tokenIds = value; }
        }
        private List<LogoutRequestInfoTokenIdentifier> _tokenIds;

        [NonSerialized]
        private bool _isSerializing;

        [System.Runtime.Serialization.OnSerializing]
        void OnSerializing(System.Runtime.Serialization.StreamingContext context)
        {
            _isSerializing = true;
        }

        [System.Runtime.Serialization.OnSerialized]
        void OnSerialized(System.Runtime.Serialization.StreamingContext context)
        {
            _isSerializing = false;
        }
    }
}
