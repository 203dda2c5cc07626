/*
 * Holds, for one timestamp, separate counts of warning, error and fatal entries; the verbose and
 * information levels have no counts here.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public class LogLevelCountData
    {
        [DataMember]
        public DateTime Timestamp { get; set; }

        [DataMember]
        public int WarningCount { get; set; }

        [DataMember]
        public int ErrorCount { get; set; }

        [DataMember]
        public int FatalCount { get; set; }
    }
}
