/*
 * Holds, for one timestamp, how many logins succeeded and how many failed, each as an integer
 * count.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public class LoginInfoCountData
    {
        [DataMember]
        public DateTime Timestamp { get; set; }

        [DataMember]
        public int LoginSuccessCount { get; set; }

        [DataMember]
        public int LoginFailedCount { get; set; }
    }
}
