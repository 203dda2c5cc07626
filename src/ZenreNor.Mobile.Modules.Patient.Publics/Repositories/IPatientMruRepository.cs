using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;

namespace ZenreNor.Mobile.Modules.Patient.Publics.Repositories
{
    /// <summary>
    /// Repository which returns the most recently used patients.
    /// </summary>
    public interface IPatientMruRepository : IRepository
    {
        /// <summary>
        /// Service call to get a list with the most recently used patients.
        /// </summary>
        IServiceCaller<IEnumerable<IPatientInfo>> PatientsByMruServiceCaller();
    }
}
