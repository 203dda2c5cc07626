using System;
using System.Collections.Generic;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    /// <summary>
    /// A collection of image requests, sent in one call.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.CollectionDataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class HiXImageRequestCollection : List<HiXImageRequest>
    {
    }
}
