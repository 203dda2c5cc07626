/*
 * Registers the module's two repositories and its string resources with the shared services. Each
 * is handed over as a factory delegate, so nothing is constructed during registration itself.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Repositories;
using ZenreNor.Mobile.Modules.ReportGenerator.Repositories;
using ZenreNor.Mobile.Modules.ReportGenerator.Resources;
using ResourceRepository = ZenreNor.Mobile.Core.Globalization.ResourceRepository;

namespace ZenreNor.Mobile.Modules.ReportGenerator
{
	/// <summary>
	/// Represents the ReportGenerator module.
	/// </summary>
	public class ReportGeneratorModule : IModule
	{
		/// <inheritdoc />
		public void Register(IRepositoryService repositoryService, IResourceService resourceService)
		{
			repositoryService.RegisterRepository<IReferenceOverviewRepository>(() => new ReferenceOverviewRepository());
			repositoryService.RegisterRepository<IReportRepository>(() => new ReportRepository());
			// The resource repository is keyed by the string "ReportGenerator" and wraps the
			// Strings resource manager.
			resourceService.RegisterRepository(nameof(ReportGenerator), () => new ResourceRepository(Strings.ResourceManager));
		}
	}
}
