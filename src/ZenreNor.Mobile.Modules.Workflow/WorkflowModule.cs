/*
 * Registers the workflow module's two order repositories, its string resources and an order data
 * template service, each as a factory delegate rather than a ready instance.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Workflow.Publics.Repositories;
using ZenreNor.Mobile.Modules.Workflow.Publics.Services;
using ZenreNor.Mobile.Modules.Workflow.Repositories;
using ZenreNor.Mobile.Modules.Workflow.Resources;
using ZenreNor.Mobile.Modules.Workflow.Services;

namespace ZenreNor.Mobile.Modules.Workflow
{
	/// <summary>
	/// Encapsulates the workflow module.
	/// </summary>
	public class WorkflowModule : IModule
	{
		/// <inheritdoc />
		public void Register(IRepositoryService repositoryService, IResourceService resourceService)
		{
			repositoryService.RegisterRepository<IOrderRepository>(() => new OrderRepository());
			repositoryService.RegisterRepository<IOrderDefinitionRepository>(() => new OrderDefinitionRepository());
			// The "Workflow" key is the one ClientStepViewModel passes to GetResource for its
			// alert texts.
			resourceService.RegisterRepository("Workflow", () => new ResourceRepository(Strings.ResourceManager));
			// Unlike the others, this goes to the global default locator, not to a service passed
			// in.
			ServiceLocator.Default.RegisterService<IOrderDataTemplateService>(() => new OrderDataTemplateService());
		}
	}
}
