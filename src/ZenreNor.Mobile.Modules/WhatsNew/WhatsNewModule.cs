/*
 * Registers the module's repositories with the repository service as factories, each mapping a
 * repository interface to its concrete class. It also registers a resource repository under the
 * WhatsNew key that reads its strings through the Strings resource manager.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Repositories;
using ZenreNor.Mobile.Modules.WhatsNew.Repositories;
using ZenreNor.Mobile.Modules.WhatsNew.Resources;

namespace ZenreNor.Mobile.Modules.WhatsNew
{
	public class WhatsNewModule : IModule
	{
		public void Register(IRepositoryService repositoryService, IResourceService resourceService)
		{
			repositoryService.RegisterRepository<IWhatsNewRepository>(() => new WhatsNewRepository());
			repositoryService.RegisterRepository<IWhatsNewSourceRepository>(() => new WhatsNewSourceRepository());
			repositoryService.RegisterRepository<IWhatsNewClinicalPoliclinicalRepository>(() => new WhatsNewClinicalPoliclinicalRepository());
			repositoryService.RegisterRepository<IPhysicianRepository>(() => new PhysicianRepository());
			resourceService.RegisterRepository("WhatsNew", () => new ResourceRepository(Strings.ResourceManager));
		}
	}
}
