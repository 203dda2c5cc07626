using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;

namespace ZenreNor.Mobile.Modules.Consult.Publics.Repositories
{
    /// <summary>
    /// Creates the service callers for the consult report.
    /// </summary>
    public interface IConsultReportRepository : IRepository
    {
        /// <summary>
        /// A caller for the terms the user searched the consult report with before.
        /// </summary>
        IServiceCaller<IEnumerable<ISearchHistoryItem>> GetConsultReportSearchHistoryServiceCaller();
    }
}
