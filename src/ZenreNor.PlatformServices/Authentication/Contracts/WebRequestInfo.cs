using System;
using System.Collections.Generic;
using ZenreNor.PlatformServices.Shared.Common;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    /// <summary>
    /// Encapsulates <see cref="AuthenticationRequestInfo">authentication request information</see> for a generic web-based or remote authentication methodology.
    /// This contains the necessary information to start asynchronous/remote authentication requests, such as methods used for eHerkenning IRMA authentication and KSP/CIBG.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class WebRequestInfo : AuthenticationRequestInfo
    {
        /// <summary>
        /// The <see cref="WebRequestMethod">intended request method</see>.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public WebRequestMethod Method { get; set; }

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

        [NonSerialized]
        private bool _isSerializing;
        
        /// <summary>
        /// The dictionary containing the header values for the request.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Dictionary<string, string[]> Headers
        {
            get
            {
                if (_headers == null && _isSerializing == false)
                {
                    _headers = new Dictionary<string, string[]>(StringComparer.Ordinal);
                }
                else if (_isSerializing && _headers != null && _headers.Count == 0)
                {
                    return null;
                }

                return _headers;
            }
            private set { _headers = value; }
        }
        private Dictionary<string, string[]> _headers;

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
