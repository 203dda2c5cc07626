using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Models
{
    /// <summary>
    /// The patient info interface.
    /// </summary>
    public interface IPatientInfo : IObjectModel, ISupportsValidation, ICanBeValidated, IPatientDossier
    {
        /// <summary>
        /// Gets or sets the patient number.
        /// </summary>
        string PatientNumber { get; set; }

        /// <summary>
        /// Gets the phone number 1.
        /// </summary>
        string PhoneNumber1 { get; }

        /// <summary>
        /// Gets the phone number 2.
        /// </summary>
        string PhoneNumber2 { get; }
    }
}
