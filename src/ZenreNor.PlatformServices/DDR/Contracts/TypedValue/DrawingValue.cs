using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.MultiMedia.Contracts;

namespace ZenreNor.PlatformServices.DDR.Contracts.TypedValue
{
    /// <summary>
    /// Value carries the image as a base64 string.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.example/platformservices/datacontract")]
    public class DrawingValue
    {
        /// <summary>
        /// Gets or sets the annotation.
        /// </summary>
        /// <value>
        /// The annotation.
        /// </value>
        [DataMember]
        public Annotation Annotation { get; set; }

        /// <summary>
        /// Gets or sets the image hiding in a base64 string
        /// </summary>
        [DataMember]
        public string Value { get; set; }

        /// <summary>
        /// Shown without further use here. Its meaning depends on the code that reads it.
        /// </summary>
        [DataMember]
        public bool IsSupported { get; set; }
    }
}
