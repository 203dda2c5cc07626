/*
 * Registers the consult module's three repositories and its localized strings with the services it
 * is given, using a factory delegate for each instead of a ready instance.
 */
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using ZenreNor.Mobile.Modules.Consult.Publics.Repositories;
using ZenreNor.Mobile.Modules.Consult.Repositories;
using ZenreNor.Mobile.Modules.Consult.Resources;

namespace ZenreNor.Mobile.Modules.Consult
{
    /// <inheritdoc />
    public class ConsultModule : IModule
    {
        /// <inheritdoc />
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            // Each repository is bound to its interface, so callers resolve it by interface and
            // the repository service decides when the factory runs.
            repositoryService.RegisterRepository<IConsultReportRepository>(() => new ConsultReportRepository());
            repositoryService.RegisterRepository<IConsultRegistrationRepository>(() => new ConsultRegistrationRepository());
            repositoryService.RegisterRepository<INavigationNodeRepository>(() => new NavigationNodeRepository());
            // "Consult" is the name the view models pass to GetResource to look up strings such as
            // the edit-disabled alert title and message.
            resourceService.RegisterRepository("Consult", () => new ResourceRepository(Strings.ResourceManager));
        }
    }
}
