using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Repositories
{
    /// <summary>
    /// The medication agreements of the patient.
    /// </summary>
    public interface IMedicationAgreementRepository : IRepository
    {
        /// <summary>
        /// Gets the open medication agreements of the patient.
        /// </summary>
        IServiceCaller<IEnumerable<IObjectModel>> GetOpenMedicationAgreementsServiceCaller();
    }
}
