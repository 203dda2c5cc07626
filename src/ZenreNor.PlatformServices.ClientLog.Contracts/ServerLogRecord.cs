/*
 * Adds to LogRecord an endpoint and action, a server and a client correlation Guid, an AppId and
 * two token strings.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
    /// <summary>
    /// LogRecord lists this type as a KnownType, so instances can travel through members declared
    /// as LogRecord.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public class ServerLogRecord : LogRecord
    {
        [DataMember]
        public string Endpoint { get; set; }

        [DataMember]
        public string Action { get; set; }

        [DataMember]
        public Guid ServerCorrelationId { get; set; }

        [DataMember]
        public Guid ClientCorrelationId { get; set; }

        [DataMember]
        public string AppId { get; set; }

        [DataMember]
        public string TokenId { get; set; }

        [DataMember]
        public string TokenSid { get; set; }
    }
}
