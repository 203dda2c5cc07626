/*
 * Describes one event as a plain data contract: tag, name, description, a Solution text, the
 * owning category id and a severity level, with no logic of its own.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Diagnostics;

namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public class EventInformation
    {
        [DataMember]
        public string Tag { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Solution { get; set; }

        [DataMember]
        public string CategoryId { get; set; }

        /// <summary>
        /// Uses EventTraceLevel, the same level type that LogRecord carries.
        /// </summary>
        [DataMember]
        public EventTraceLevel Level { get; set; }
    }
}
