using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.MultiMedia.Contracts
{
    /// <summary>
    /// A point of an annotation detail, in canvas coordinates.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class AnnotationPoint
    {
        /// <summary>
        /// Gets or sets the horizontal coordinate.
        /// </summary>
        [DataMember]
        public float X { get; set; }

        /// <summary>
        /// Gets or sets the vertical coordinate.
        /// </summary>
        [DataMember]
        public float Y { get; set; }
    }
}
