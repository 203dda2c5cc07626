/*
 * Pairs a category name with an integer count, as a plain data contract with no validation.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public class LogCategory
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int Count { get; set; }
    }
}
