using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    /// <summary>
    /// The style (color scheme) in which an image is requested.
    /// </summary>
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public enum HiXImageStyle
    {
        /// <summary>Image for a dark background.</summary>
        [EnumMember]
        Dark = 0,

        /// <summary>Image for a light background.</summary>
        [EnumMember]
        Light = 1,
    }
}
