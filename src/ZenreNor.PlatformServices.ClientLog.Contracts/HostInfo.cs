/*
 * Records a host name together with the last time that host was up, as a plain serializable pair.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public class HostInfo
    {
        [DataMember]
        public string HostName { get; set; }

        [DataMember]
        public DateTime LastUpTime { get; set; }
    }
}
