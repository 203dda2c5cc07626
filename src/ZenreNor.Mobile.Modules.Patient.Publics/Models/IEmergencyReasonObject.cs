using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Patient.Publics.Models
{
    /// <summary>
    /// A reason that can be given for emergency access to a patient's dossier.
    /// </summary>
    public interface IEmergencyReasonObject : IObjectModel, ISupportsValidation, ICanBeValidated
    {
    }
}
