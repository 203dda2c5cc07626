/*
 * Registers the dossier module's seven repository factories with the repository service, each
 * keyed by its interface. It also registers, with the resource service, a resource repository
 * named "Dossier" built over the module's string resources. Every registration is a lambda, so an
 * instance is created only when the service invokes that factory.
 */
namespace ZenreNor.Mobile.Modules.Dossier
{
    using ZenreNor.Mobile.Core.Extensibility;
    using ZenreNor.Mobile.Core.Globalization;
    using ZenreNor.Mobile.Core.Services.Interface;
    using ZenreNor.Mobile.Modules.Dossier.Publics.Repositories;
    using ZenreNor.Mobile.Modules.Dossier.Repositories;
    using ZenreNor.Mobile.Modules.Dossier.Resources;

    public class DossierModule : IModule
    {
        /// <inheritdoc/>
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            repositoryService.RegisterRepository<ICoreDataRepository>(() => new CoreDataRepository());
            repositoryService.RegisterRepository<IDiagnosisRepository>(() => new DiagnosisRepository());
            repositoryService.RegisterRepository<IDossierRepository>(() => new DossierRepository());
            repositoryService.RegisterRepository<IDossierProblemRepository>(() => new DossierProblemRepository());
            repositoryService.RegisterRepository<IWorksettingRepository>(() => new WorksettingRepository());
            repositoryService.RegisterRepository<IFavoriteListRepository>(() => new FavoriteListRepository());
            repositoryService.RegisterRepository<IWorkspaceRepository>(() => new WorkspaceRepository());

            // The "Dossier" key is the name view models pass to ResourceService.GetResource to
            // look up this module's strings.
            resourceService.RegisterRepository("Dossier", () => new ResourceRepository(Strings.ResourceManager));
        }
    }
}
