/*
 * Abstract base for named context parameters. The KnownType attributes let the data contract
 * serializer accept both subclasses wherever this base type is declared.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.FormManager.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [KnownType(typeof(ParameterObjectValue))]
    [KnownType(typeof(ParameterCollectionValue))]
    public abstract class ParameterValueBase
    {
        [DataMember]
        public string ParameterName { get; set; }
    }
}
