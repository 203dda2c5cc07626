/*
 * Serializable fault for initial-token failures, pairing a message with a CSInitialTokenFaultCode
 * status.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class CSInitialTokenExceptionFault : IPlatformServicesFault
    {
        /// <summary>
        /// Private, so outside code must supply both message and status.
        /// </summary>
        private CSInitialTokenExceptionFault() {}

        public CSInitialTokenExceptionFault(string message, CSInitialTokenFaultCode status)
        {
            Message = message;
            Status = status;
        }

        [DataMember]
        public string Message { get; private set; }

        [DataMember]
        public CSInitialTokenFaultCode Status { get; private set; }

        public string ToLogString()
        {
            // Status is concatenated through its ToString, which for a defined enum member gives
            // the member name rather than the number.
            return GetType().Name + "(Status=" + Status + " Message=" + Message + ")";
        }
    }
}
