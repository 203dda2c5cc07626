/*
 * Serializable authorization fault with no data members; its log string is only the type name.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class CSAuthorizationExceptionFault : IPlatformServicesFault
    {
        public string ToLogString()
        {
            return GetType().Name;
        }
    }
}
