using System;
using System.Collections.Generic;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    /// <summary>
    /// PostValues collection.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.CollectionDataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class PostValuesCollection : List<PostValues>
    {
    }
}
