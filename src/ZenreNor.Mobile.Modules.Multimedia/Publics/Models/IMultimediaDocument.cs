using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models
{
    /// <summary>
    /// A multimedia document (photo, scan, DICOM image, ECG, PDF) of a patient.
    /// </summary>
    public interface IMultimediaDocument : IObjectModel
    {
        /// <summary>
        /// The name of a new document.
        /// </summary>
        string DocumentName { get; set; }

        /// <summary>
        /// The multimedia configuration of a new document.
        /// </summary>
        HiXObjectReference MultimediaConfigurationObjectId { get; }

        /// <summary>
        /// The image of the document.
        /// </summary>
        HiXImageValue ImageSource { get; }

        /// <summary>
        /// The category of a new document.
        /// </summary>
        HiXObjectReference CategoryObjectId { get; }

        /// <summary>
        /// The body part of a new document.
        /// </summary>
        HiXObjectReference BodyPartObjectId { get; }

        /// <summary>
        /// The laterality of a new document.
        /// </summary>
        HiXObjectReference LateralityObjectId { get; }

        /// <summary>
        /// The extra (DICOM) information, or null.
        /// </summary>
        IExtraInfoObject ExtraInfoObject { get; }

        /// <summary>
        /// Whether the document is uploaded.
        /// </summary>
        bool Uploaded { get; set; }

        /// <summary>
        /// The printable form of the document, or null.
        /// </summary>
        IPrintDocument PrintDocument { get; }

        /// <summary>
        /// Whether the document is an ECG.
        /// </summary>
        bool IsEcg { get; }

        /// <summary>
        /// Whether the document is a PDF.
        /// </summary>
        bool IsPdf { get; }

        /// <summary>
        /// Whether the document is a TIFF image.
        /// </summary>
        bool IsTiff { get; }

        /// <summary>
        /// Whether the document is a DICOM image.
        /// </summary>
        bool IsDicom { get; }

        /// <summary>
        /// Whether the document is an office document.
        /// </summary>
        bool IsOfficeDocument { get; }

        /// <summary>
        /// The image shown for the document.
        /// </summary>
        HiXImageValue LoadedImage { get; set; }
    }
}
