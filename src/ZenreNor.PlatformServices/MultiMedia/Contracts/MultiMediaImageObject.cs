using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.MultiMedia.Contracts
{
    /// <summary>
    /// An image returned by the multimedia service.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class MultiMediaImageObject
    {
    }
}
