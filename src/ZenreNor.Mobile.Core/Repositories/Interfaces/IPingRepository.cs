/*
 * Builds service callers for a boolean ping and for retrieving a Capability result.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.FarmInformation.Contracts;

namespace ZenreNor.Mobile.Core.Repositories.Interfaces
{
    public interface IPingRepository : IRepository
    {
        IServiceCaller<bool> GetPingServiceCaller();

        IServiceCaller<Capability> GetCapabilitiesServiceCaller();
    }
}
