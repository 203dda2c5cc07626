using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Repositories
{
    /// <summary>
    /// Repository for general nursing service callers, such as the homecare care card overview.
    /// </summary>
    public interface INursingRepository : IRepository
    {
        /// <summary>
        /// Represents the configuration for a service caller for requesting a carecard overview.
        /// </summary>
        IServiceCaller<IAnswerOverviewTemplate> GetHomecareCareCardServiceCaller();
    }
}
