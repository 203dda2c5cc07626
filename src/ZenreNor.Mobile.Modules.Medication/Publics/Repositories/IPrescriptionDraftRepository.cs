using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Repositories
{
    /// <summary>
    /// The draft prescriptions of the patient.
    /// </summary>
    public interface IPrescriptionDraftRepository : IRepository
    {
    }
}
