/*
 * Makes the radiology module's data sources available to the app. Register maps each radiology
 * repository interface to a factory that builds its concrete class, and registers the module's
 * string resources under the key "Radiology". The view models in this module later look up
 * resources by that same key.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Radiology.Publics.Repositories;
using ZenreNor.Mobile.Modules.Radiology.Repositories;
using ZenreNor.Mobile.Modules.Radiology.Resources;

namespace ZenreNor.Mobile.Modules.Radiology
{
    public class RadiologyModule : IModule
    {
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            repositoryService.RegisterRepository<IRadiologyRepository>(() => new RadiologyRepository());
            repositoryService.RegisterRepository<IRadiologyRequestRepository>(() => new RadiologyRequestRepository());
            repositoryService.RegisterRepository<IFunctionRequestRepository>(() => new FunctionRequestRepository());
            resourceService.RegisterRepository("Radiology", () => new ResourceRepository(Strings.ResourceManager));
        }
    }
}
