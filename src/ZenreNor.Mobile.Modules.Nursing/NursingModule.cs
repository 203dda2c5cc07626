/*
 * Registers the nursing module's parts at startup: five repository interfaces mapped to factories
 * for their concrete classes, a resource repository named "Nursing" over the module's string
 * resources, and one shift service in the global service locator.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nursing.Publics.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Publics.Services;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Resources;
using ZenreNor.Mobile.Modules.Nursing.Services;


namespace ZenreNor.Mobile.Modules.Nursing
{
	public class NursingModule : IModule
	{
		/// <summary>
		/// Factories are passed rather than instances, so building each concrete class is left to
		/// whoever invokes the lambda. The shift service goes to ServiceLocator.Default instead of
		/// either service passed in.
		/// </summary>
		public void Register(IRepositoryService repositoryService, IResourceService resourceService)
		{
			//Repositories
			repositoryService.RegisterRepository<IActivityPlanRepository>(() => new ActivityPlanRepository());
			repositoryService.RegisterRepository<INursingReportRepository>(() => new NursingReportRepository());
			repositoryService.RegisterRepository<IGoalReportRepository>(() => new GoalReportRepository());
			repositoryService.RegisterRepository<INursingRepository>(() => new NursingRepository());
			repositoryService.RegisterRepository<IMyShiftRepository>(() => new MyShiftRepository());

			//Resources
			resourceService.RegisterRepository("Nursing", () => new ResourceRepository(Strings.ResourceManager));

			//Services
			ServiceLocator.Default.RegisterService<IMyShiftService>(() => new MyShiftService());
		}
	}
}
