using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Patient.Publics.Models
{
    /// <summary>
    /// The general practitioner of a patient, or the physician of a patient's current admittance.
    /// </summary>
    public interface IGeneralPractitioner : IObjectModel, ISupportsValidation, ICanBeValidated
    {
    }
}
