/*
 * Builds a string-returning health-check service caller for a URL, with an overload that also
 * takes a server context.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Repositories.Interfaces
{
    public interface IHealthcheckStatusRepository : IRepository
    {
        IServiceCaller<string> HealthcheckServiceCallDefinition(string url, IServerContext context);

        IServiceCaller<string> HealthcheckServiceCallDefinition(string url);
    }
}
