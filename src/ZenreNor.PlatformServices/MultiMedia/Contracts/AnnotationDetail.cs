using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.MultiMedia.Contracts.Enums;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.MultiMedia.Contracts
{
    /// <summary>
    /// One element of an annotation: a stroke or shape drawn through its points.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class AnnotationDetail
    {
        /// <summary>
        /// Gets or sets the kind of detail.
        /// </summary>
        [DataMember]
        public AnnotationDetailType Type { get; set; }

        /// <summary>
        /// Gets or sets the color the detail is drawn in.
        /// </summary>
        [DataMember]
        public HiXColorObject ForegroundColor { get; set; }

        /// <summary>
        /// Gets or sets the width of the stroke.
        /// </summary>
        [DataMember]
        public float StrokeWidth { get; set; }

        /// <summary>
        /// Gets or sets the points the detail is drawn through.
        /// </summary>
        [DataMember]
        public List<AnnotationPoint> AnnotationPoints { get; set; }
    }
}
