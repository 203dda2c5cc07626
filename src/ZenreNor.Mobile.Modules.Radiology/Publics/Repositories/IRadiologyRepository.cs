using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Radiology.Publics.Models;

namespace ZenreNor.Mobile.Modules.Radiology.Publics.Repositories
{
    /// <summary>
    /// The radiology procedures and functional examinations of the current patient.
    /// </summary>
    public interface IRadiologyRepository : IRepository
    {
        /// <summary>
        /// Gets the radiology procedures of the patient.
        /// </summary>
        IServiceCaller<IEnumerable<IRadiologyProcedure>> PatientRadiologyProcedureServiceCaller();

        /// <summary>
        /// Gets the functional examinations of the patient.
        /// </summary>
        IServiceCaller<IEnumerable<IRadiologyProcedure>> GetFunctionalExaminationsServiceCaller();
    }
}
