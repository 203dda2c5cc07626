using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Workflow.Contracts.Models
{
    /// <summary>
    /// The result of one workflow element, sent back when the workflow continues; each subclass
    /// carries its own typed data.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public abstract class ElementResultModel
    {
    }
}
