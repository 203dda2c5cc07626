/*
 * Registers the allergy module at startup: a factory for the allergy repository, and a resource
 * repository under the key "Allergy" backed by the module's string resources.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Modules.Allergy.Publics.Repositories;
using ZenreNor.Mobile.Modules.Allergy.Repositories;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Allergy.Resources;

namespace ZenreNor.Mobile.Modules.Allergy
{
    public class AllergyModule : IModule
    {
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            // Each registration supplies a factory lambda, not a built instance.
            repositoryService.RegisterRepository<IAllergyRepository>(() => new AllergyRepository());
            resourceService.RegisterRepository("Allergy", () => new Core.Globalization.ResourceRepository(Strings.ResourceManager));
        }
    }
}
