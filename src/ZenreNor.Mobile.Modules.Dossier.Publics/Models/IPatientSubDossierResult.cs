/*
 * Carries a patient sub-dossier object alongside an error message and a flag that marks failure.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Dossier.Publics.Models
{
    public interface IPatientSubDossierResult
    {
        IObjectModel PatientSubDossier { get; }
        string ErrorMessage { get; }
        bool HasError { get; }
    }
}
