using System;
using System.Collections.Generic;
using ZenreNor.PlatformServices.Shared.Common;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    /// <summary>
    /// Encapsulates <see cref="AuthenticationRequestInfo">request context information</see> for one or more OAuth2 request.
    /// </summary>
    /// <remarks>
    /// This contains the necessary information to prepare the request context for asynchronous/remote authentication requests, such as used for eHerkenning IRMA authentication and KSP/CIBG.
    /// </remarks>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class OAuth2ContextRequestInfo : AuthenticationRequestInfo
    {
        /// <summary>
        /// The <see cref="WebRequestInfo">request objects</see> that are stored with this context.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Dictionary<string, WebRequestInfo> Contexts
        {
            get
            {
                if (_contexts == null && _isSerializing == false)
                {
                    _contexts = new Dictionary<string, WebRequestInfo>(StringComparer.Ordinal);
                }
                else if (_isSerializing && _contexts != null && _contexts.Count == 0)
                {
                    return null;
                }

                return _contexts;
            }
            private set { _contexts = value; }
        }
        private Dictionary<string, WebRequestInfo> _contexts;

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
