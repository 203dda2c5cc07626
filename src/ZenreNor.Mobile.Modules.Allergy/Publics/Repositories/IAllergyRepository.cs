using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Allergy.Publics.Models;

namespace ZenreNor.Mobile.Modules.Allergy.Publics.Repositories
{
    /// <summary>
    /// Creates the service callers for a patient's allergies.
    /// </summary>
    public interface IAllergyRepository : IRepository
    {
        /// <summary>
        /// A paged caller for the allergies of the patient in the call's context.
        /// </summary>
        IServiceCaller<IEnumerable<IAllergyObject>> PatientAllergyPagedServiceCaller();
    }
}
