/*
 * Builds string-returning service callers for the default culture and for the preferred culture.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Repositories.Interfaces
{
    public interface ICultureRepository : IRepository
    {
        IServiceCaller<string> GetDefaultCultureServiceCaller();

        IServiceCaller<string> GetMyPreferredCultureServiceCaller();
    }
}
