/*
 * Data-contract credentials carrying a token, a nonce, a login group and two string maps, Context
 * and AdditionalContext.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class FederatedCredentials
    {
        [DataMember]
        public string Token { get; set; }

        private Dictionary<string, string> _context;
        [DataMember]
        public Dictionary<string, string> Context
        {
            // Both maps are created on first read with ordinal keys, so callers can add entries
            // without null checks.
            get { return _context ?? (_context = new Dictionary<string, string>(StringComparer.Ordinal)); }
            private set { _context = value; }
        }

        private Dictionary<string, string> _additionalContext;
        [DataMember]
        public Dictionary<string, string> AdditionalContext
        {
            get { return _additionalContext ?? (_additionalContext = new Dictionary<string, string>(StringComparer.Ordinal)); }
            private set { _additionalContext = value; }
        }

        [DataMember]
        public string Nonce { get; set; }

        /// <summary>
        /// EmitDefaultValue false drops this member from output when LoginGroup is null.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string LoginGroup { get; set; }
    }
}
