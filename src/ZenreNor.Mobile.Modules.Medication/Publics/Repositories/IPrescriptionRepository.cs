using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Repositories
{
    /// <summary>
    /// The prescriptions of the patient.
    /// </summary>
    public interface IPrescriptionRepository : IRepository
    {
        /// <summary>
        /// Gets the number of selected prescriptions of the patient.
        /// </summary>
        IServiceCaller GetPrescriptionsCount(IMedicationSelectionSettings selectionSettings);
    }
}
