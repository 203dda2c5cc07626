using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories
{
    /// <summary>
    /// The cached and uncached callers return the same holiday list type, so they can be swapped
    /// without changing the caller.
    /// </summary>
    public interface IHolidaysRepository : IRepository
    {
        /// <summary>
        /// Get a serviceCaller for HolidayDates.
        /// </summary>
        IServiceCaller<IEnumerable<IHolidays>> GetHolidaysServiceCaller();

        /// <summary>
        /// Get a serviceCaller for HolidayDates without caching.
        /// </summary>
        IServiceCaller<IEnumerable<IHolidays>> GetHolidaysWithoutCachingServiceCaller();
    }
}
