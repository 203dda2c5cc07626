using ZenreNor.Mobile.Core.Models;

namespace ZenreNor.Mobile.Modules.WhatsNew.Publics.Models
{
    /// <summary>
    /// The patient of a what's new message.
    /// </summary>
    public interface IWhatsNewPatient : IPatientInfo
    {
        /// <summary>
        /// The name of the patient.
        /// </summary>
        string Name { get; }
    }
}
