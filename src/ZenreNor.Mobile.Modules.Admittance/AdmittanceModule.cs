/*
 * Registers the admittance module's five repository interfaces and its localized strings with the
 * core services. Each registration hands over a factory lambda, so a repository is only
 * constructed when the service invokes it.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;
using ZenreNor.Mobile.Modules.Admittance.Repositories;
using ZenreNor.Mobile.Modules.Admittance.Resources;

namespace ZenreNor.Mobile.Modules.Admittance
{
    public class AdmittanceModule : IModule
    {
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            repositoryService.RegisterRepository<IAdmittancePeriodRepository>(() => new AdmittancePeriodRepository());
            repositoryService.RegisterRepository<IAdmittanceRepository>(() => new AdmittanceRepository());
            repositoryService.RegisterRepository<IWardRepository>(() => new WardRepository());
            repositoryService.RegisterRepository<IWardLocationRepository>(() => new WardLocationRepository());
            repositoryService.RegisterRepository<IBedOccupationRepository>(() => new BedOccupationRepository());

            // The string set is registered under the "Admittance" key and wraps the module's
            // Strings resource manager.
            resourceService.RegisterRepository("Admittance", () => new Core.Globalization.ResourceRepository(Strings.ResourceManager));
        }
    }
}
