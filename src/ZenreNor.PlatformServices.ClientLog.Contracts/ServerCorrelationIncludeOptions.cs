/*
 * Selects which severity levels to include, with one flag each for verbose, information, warning,
 * error and fatal; a new instance has every flag false, so it selects nothing until flags are set.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Diagnostics;

namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public sealed class ServerCorrelationIncludeOptions
    {
        [DataMember]
        public bool IncludeVerbose { get; set; }

        [DataMember]
        public bool IncludeInformation { get; set; }

        [DataMember]
        public bool IncludeWarning { get; set; }

        [DataMember]
        public bool IncludeError { get; set; }

        [DataMember]
        public bool IncludeFatal { get; set; }
    }
}
