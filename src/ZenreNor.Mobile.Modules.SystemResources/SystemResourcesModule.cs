/*
 * Registers the module's four repository interfaces and its localized strings with the host's
 * repository and resource services when Register is called.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.Resources;

namespace ZenreNor.Mobile.Modules.SystemResources
{
    public class SystemResourcesModule : IModule
    {
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            // Each repository is registered as a factory lambda, not a built instance, so
            // construction is left to the repository service.
            repositoryService.RegisterRepository<ISystemRepository>(() => new SystemRepository());
            repositoryService.RegisterRepository<ISpecialismRepository>(() => new SpecialismRepository());
            repositoryService.RegisterRepository<IHospitalLocationRepository>(() => new HospitalLocationRepository());
            repositoryService.RegisterRepository<IHolidaysRepository>(() => new HolidaysRepository());

            // Exposes the module's Strings resource manager under the name "Application".
            resourceService.RegisterRepository("Application", () =>
                new Core.Globalization.ResourceRepository(Strings.ResourceManager));
        }
    }
}
