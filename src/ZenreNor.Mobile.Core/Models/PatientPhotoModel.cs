using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Models
{
    /// <summary>
    /// ObjectModel for the Patient Photo
    /// </summary>
    internal sealed class PatientPhotoModel : ObjectModel, IPatientPhotoModel
    {
        /// <summary>
        /// Constructor of the PatientModel that needs an exchangeObject as the dataSource.
        /// </summary>
        /// <param name="dataSource">Takes a dataview as the source</param>
        public PatientPhotoModel(ExchangeObject dataSource) : base(dataSource) { }

        /// <summary>
        /// Returns the photo of the patient
        /// </summary>
        HiXImageValue IPatientPhotoModel.PatientPhoto => (HiXImageValue)this["PatientPhoto"]?.Value;
    }
}
