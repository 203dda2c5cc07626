/*
 * Repository contract with one method that returns a service caller yielding an int result, not
 * the int itself.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Repositories
{
    public interface IActivityPlanRepository : IRepository
    {
        /// <summary>
        /// GetMaxTextLengthForOrderServiceCaller.
        /// </summary>
        /// <returns>serviceCaller.</returns>
        IServiceCaller<int> GetMaxTextLengthForOrderServiceCaller();
    }
}
