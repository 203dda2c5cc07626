/*
 * Plugs the node tree module into the host by registering, when Register is called, a factory for
 * the node tree repository and a resource repository under the key "NodeTree".
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Repositories;
using ZenreNor.Mobile.Modules.NodeTree.Repositories;
using ZenreNor.Mobile.Modules.NodeTree.Resources;

namespace ZenreNor.Mobile.Modules.NodeTree
{
	public class NodeTreeModule : IModule
	{
		public void Register(IRepositoryService repositoryService, IResourceService resourceService)
		{
			RegisterRepositories(repositoryService);
			RegisterResources(resourceService);
		}

		private void RegisterRepositories(IRepositoryService repositoryService)
		{
			repositoryService.RegisterRepository<INodeTreeRepository>(() => new NodeTreeRepository());
		}

		private void RegisterResources(IResourceService resourceService)
		{
			// The key "NodeTree" is the one the view model passes to GetResource when looking up
			// its texts.
			resourceService.RegisterRepository("NodeTree", () => new ResourceRepository(Strings.ResourceManager));
		}
	}
}
