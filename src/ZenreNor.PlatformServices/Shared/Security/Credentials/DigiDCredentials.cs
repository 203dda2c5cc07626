/*
 * Data-contract credentials holding an artifact string and a string map of additional context.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class DigiDCredentials
    {
        [DataMember]
        public string Artifact { get; set; }

        private Dictionary<string, string> _additionalContext;
        [DataMember]
        public Dictionary<string, string> AdditionalContext
        {
            // Created on first read with ordinal, case-sensitive key comparison, so the getter
            // never returns null.
            get { return _additionalContext ?? (_additionalContext = new Dictionary<string, string>(StringComparer.Ordinal)); }
            private set { _additionalContext = value; }
        }
    }
}
