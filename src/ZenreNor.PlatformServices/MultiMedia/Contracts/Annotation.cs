using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.MultiMedia.Contracts.Enums;

namespace ZenreNor.PlatformServices.MultiMedia.Contracts
{
    /// <summary>
    /// A drawing on a canvas of the given size, made of annotation details.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class Annotation
    {
        /// <summary>
        /// Gets or sets the height of the canvas the details refer to.
        /// </summary>
        [DataMember]
        public int CanvasHeight { get; set; }

        /// <summary>
        /// Gets or sets the width of the canvas the details refer to.
        /// </summary>
        [DataMember]
        public int CanvasWidth { get; set; }

        /// <summary>
        /// Gets or sets the kind of annotation.
        /// </summary>
        [DataMember]
        public AnnotationType Type { get; set; }

        /// <summary>
        /// Gets or sets the details (strokes, shapes) of the annotation.
        /// </summary>
        [DataMember]
        public List<AnnotationDetail> AnnotationDetailCollection { get; set; }
    }
}
