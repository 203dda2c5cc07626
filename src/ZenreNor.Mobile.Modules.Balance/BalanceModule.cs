/*
 * Registers this module's parts: IFluidBalanceRepository is mapped to a factory that creates a new
 * FluidBalanceRepository. A resource repository backed by the Strings resource manager is
 * registered under "FluidBalance".
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Balance.Publics.Repositories;
using ZenreNor.Mobile.Modules.Balance.Repositories;
using ZenreNor.Mobile.Modules.Balance.Resources;

namespace ZenreNor.Mobile.Modules.Balance
{
    public class BalanceModule : IModule
    {
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            repositoryService.RegisterRepository<IFluidBalanceRepository>(() => new FluidBalanceRepository());
            // Every GetResource call in this module uses this "FluidBalance" key.
            resourceService.RegisterRepository("FluidBalance", () => new ResourceRepository(Strings.ResourceManager));
        }
    }
}
