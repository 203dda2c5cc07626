/*
 * Registers the MDC module's data access and localized text: a factory that creates a new
 * MdcRepository for IMdcRepository, and the module's Strings resources under the "MDC" resource
 * group.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.MDC.Repositories;
using ZenreNor.Mobile.Modules.MDC.Resources;

namespace ZenreNor.Mobile.Modules.MDC
{
	public class MdcModule : IModule
	{
		private readonly string _resourceGroup = "MDC";

		public void Register(IRepositoryService repositoryService, IResourceService resourceService)
		{
			repositoryService.RegisterRepository<IMdcRepository>(() => new MdcRepository());
			resourceService.RegisterRepository(_resourceGroup, () => new ResourceRepository(Strings.ResourceManager));
		}
	}
}
