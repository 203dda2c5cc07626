using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Dossier.Publics.Models
{
    /// <summary>
    /// One diagnosis of the patient.
    /// </summary>
    public interface IDiagnosisObject : IObjectModel
    {
    }
}
