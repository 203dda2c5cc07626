using System;
using System.Collections.Generic;
using ZenreNor.PlatformServices.Shared.Common;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    /// <summary>
    /// Encapsulates a response received after sending a <see cref="WebRequestInfo">request</see>.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class WebRequestResponse
    {
        /// <summary>
        /// The data returned by the request.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public byte[] Data { get; set; }

        /// <summary>
        /// The HTTP status code returned by the request.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int Status { get; set; }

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
