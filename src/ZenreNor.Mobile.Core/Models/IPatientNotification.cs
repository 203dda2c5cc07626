using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Models
{
    /// <summary>
    /// This interface contains the object for the patient notification data.
    /// </summary>
    public interface IPatientNotification : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        /// <summary>
        /// The id of the message.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// The name of the patient who is receiving the message.
        /// </summary>
        string PatientName { get; }

        /// <summary>
        /// The birthdate of the patient.
        /// </summary>
        string PatientDateOfBirth { get; }

        /// <summary>
        /// The Gender Icon of the patient
        /// </summary>
        HiXImageValue GenderIcon { get; }

        /// <summary>
        /// The photo of the patient
        /// </summary>
        HiXImageValue PatientPhoto { get; }

        /// <summary>
        /// The message for the patient.
        /// </summary>
        string Message { get; }
    }
}
