using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.MultiMedia.Contracts
{
    /// <summary>
    /// Settings that shape an image requested from the multimedia service.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class MultiMediaImageSettings
    {
    }
}
