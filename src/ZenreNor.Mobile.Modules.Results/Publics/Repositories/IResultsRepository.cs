using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Results.Publics.Models;

namespace ZenreNor.Mobile.Modules.Results.Publics.Repositories
{
    /// <summary>
    /// Creates the service callers for a patient's results.
    /// </summary>
    public interface IResultsRepository : IRepository
    {
        /// <summary>
        /// A paged caller for the bacteriology (microbiology) results of the patient in the call's context.
        /// </summary>
        IServiceCaller<IEnumerable<IResult>> PatientBacteriologyResultsServiceCaller();

        /// <summary>
        /// A paged caller for the pathology results of the patient in the call's context.
        /// </summary>
        IServiceCaller<IEnumerable<IResult>> PatientPathologyResultsServiceCaller();
    }
}
