/*
 * Registers the resource planning module's four repositories and its localized strings with the
 * host services. Each registration passes a factory lambda, so no repository or resource
 * repository is created during registration itself.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Repositories;
using ZenreNor.Mobile.Modules.ResourcePlanning.Repositories;

namespace ZenreNor.Mobile.Modules.ResourcePlanning
{
    public class ResourcePlanningModule : IModule
    {
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            repositoryService.RegisterRepository<IPhysicianRepository>(() => new PhysicianRepository());
            repositoryService.RegisterRepository<IProgramRepository>(() => new ProgramRepository());
            repositoryService.RegisterRepository<IPlanObjectRepository>(() => new PlanObjectRepository());
            repositoryService.RegisterRepository<IRoutingRepository>(() => new RoutingRepository());
            // Strings are registered under the "ResourcePlanning" key and read from the module's
            // Strings resource manager.
            resourceService.RegisterRepository("ResourcePlanning", () => new Core.Globalization.ResourceRepository(Resources.Strings.ResourceManager));
        }
    }
}
