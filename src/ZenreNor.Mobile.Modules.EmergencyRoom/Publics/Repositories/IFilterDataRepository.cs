using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Models;

namespace ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Repositories
{
    /// <summary>
    /// Creates the service caller for the options of the registrations overview filter.
    /// </summary>
    public interface IFilterDataRepository : IRepository
    {
        /// <summary>
        /// A caller for the filter options.
        /// </summary>
        IServiceCaller<IFilterData> GetFilterDataServiceCaller();
    }
}
