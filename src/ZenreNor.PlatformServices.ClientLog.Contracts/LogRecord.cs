/*
 * Describes one log entry: record id, tag, message, process name and id, thread id, host,
 * timestamp, severity level and category.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Diagnostics;

namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    [KnownType(typeof(ServerLogRecord))]
    [KnownType(typeof(ClientLogRecord))]
    public class LogRecord
    {
        [DataMember]
        public string RecordId { get; set; }

        [DataMember]
        public string Tag { get; set; }

        [DataMember]
        public string LogMessage { get; set; }

        [DataMember]
        public string ProcessName { get; set; }

        [DataMember]
        public string Host { get; set; }

        [DataMember]
        public int ProcessId { get; set; }

        [DataMember]
        public int ThreadId { get; set; }

        [DataMember]
        public DateTime Timestamp { get; set; }

        [DataMember]
        public EventTraceLevel Level { get; set; }

        [DataMember]
        public string Category { get; set; }
    }
}
