using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Models
{
    /// <summary>
    /// This interface contains the patient photo model data.
    /// </summary>
    public interface IPatientPhotoModel : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        /// <summary>
        /// The photo of the patitent.
        /// </summary>
        HiXImageValue PatientPhoto { get; }
    }
}
