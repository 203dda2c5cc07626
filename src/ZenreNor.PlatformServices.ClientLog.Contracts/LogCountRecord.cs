/*
 * Stores a log count for a given date, identified by an integer RecordId, as a plain serializable
 * record.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public class LogCountRecord
    {
        [DataMember]
        public int RecordId { get; set; }

        [DataMember]
        public int LogCount { get; set; }

        [DataMember]
        public DateTime LogCountDate { get; set; }
    }
}
