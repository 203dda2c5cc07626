/*
 * Serializable token fault with no data members; logging it yields only the type name.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class CSTokenExceptionFault : IPlatformServicesFault
    {
        public string ToLogString()
        {
            return GetType().Name;
        }
    }
}
