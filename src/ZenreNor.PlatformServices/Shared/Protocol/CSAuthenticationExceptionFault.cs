/*
 * Serializable authentication fault carrying a client-facing message and a numeric status, with a
 * one-line log form.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class CSAuthenticationExceptionFault : IPlatformServicesFault
    {
        /// <summary>
        /// Private, so code outside the class must supply both message and status.
        /// </summary>
        private CSAuthenticationExceptionFault() {}
        
        public CSAuthenticationExceptionFault(string clientMessage, int status)
        {
            Message = clientMessage;
            Status = status;
        }

        [DataMember]
        public string Message { get; private set; }

        [DataMember]
        public int Status { get; private set; }

        public string ToLogString()
        {
            // Example: status 401 with message Denied logs as
            // CSAuthenticationExceptionFault(Status=401 Message=Denied).
            return GetType().Name + "(Status=" + Status + " Message=" + Message + ")";
        }
    }
}
