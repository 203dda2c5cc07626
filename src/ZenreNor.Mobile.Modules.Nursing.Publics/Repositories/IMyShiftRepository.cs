using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Repositories
{
    /// <summary>
    /// Repository for MyShift functions and things you can do with this.
    /// </summary>
    public interface IMyShiftRepository : IRepository
    {
        /// <summary>
        /// Check if the service for MyShift is available. 
        /// </summary>
        /// <returns>If the service can be used.</returns>
        Task<bool> IsMyShiftBedOccupationServiceCallerAvailableAsync();
    }
}
