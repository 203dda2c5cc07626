using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models
{
    /// <summary>
    /// The extra (DICOM) information of a multimedia document.
    /// </summary>
    public interface IExtraInfoObject : IObjectModel
    {
        /// <summary>
        /// The DICOM modality code, empty when there is none.
        /// </summary>
        string ModalityCode { get; }

        /// <summary>
        /// Whether the image is a key image.
        /// </summary>
        bool IsPreferredImage { get; }

        /// <summary>
        /// The DICOM series instance UID, empty when there is none.
        /// </summary>
        string SerieInstanceUID { get; }
    }
}
