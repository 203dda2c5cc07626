/*
 * Wires the lab module into the app by binding each lab repository interface to a factory for its
 * concrete repository, and by exposing the module's localized strings under the "Lab" key.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Lab.Publics.Repositories;
using ZenreNor.Mobile.Modules.Lab.Repositories;
using ZenreNor.Mobile.Modules.Lab.Resources;

namespace ZenreNor.Mobile.Modules.Lab
{
    public class LabModule : IModule
    {
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            // Each registration passes a factory lambda, not an instance, so when and how often a
            // repository is built is up to the repository service.
            repositoryService.RegisterRepository<ILabRepository>(() => new LabRepository());
            repositoryService.RegisterRepository<ILabTemplateRepository>(() => new LabTemplateRepository());
            repositoryService.RegisterRepository<ILabTestRepository>(() => new LabTestRepository());
            repositoryService.RegisterRepository<ILabOrderRepository>(() => new LabOrderRepository());
            repositoryService.RegisterRepository<ILabOrderTestRepository>(() => new LabOrderTestRepository());

            // Resource registration
            resourceService.RegisterRepository("Lab", () => new ResourceRepository(Strings.ResourceManager));
        }
    }
}
