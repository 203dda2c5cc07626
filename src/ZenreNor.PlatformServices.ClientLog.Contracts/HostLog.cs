/*
 * Links a host name to its log table name, the time of its latest log entry, and whether it is a
 * back-end server; that time is nullable and may be sent as null.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public class HostLog
    {
        [DataMember]
        public string HostName { get; set; }

        [DataMember]
        public string LogTable { get; set; }

        [DataMember]
        public DateTime? LastLogDateTime { get; set; }

        [DataMember]
        public bool IsBackEndServer { get; set; }
    }
}
