/*
 * Plugs the multimedia module into the host by registering one factory lambda for each of its
 * seven repository interfaces and one for a localized string repository. Both services come from
 * the caller of Register.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories;
using ZenreNor.Mobile.Modules.Multimedia.Repositories;
using ZenreNor.Mobile.Modules.Multimedia.Resources;

namespace ZenreNor.Mobile.Modules.Multimedia
{
    public class MultimediaModule : IModule
    {
        /// <inheritdoc />
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            // Each lambda builds a new concrete repository. Whether the repository service calls
            // it once or on every request is up to that service.
            repositoryService.RegisterRepository<IMultimediaRepository>(() => new MultimediaRepository());
            repositoryService.RegisterRepository<IBodyPartRepository>(() => new BodyPartsRepository());
            repositoryService.RegisterRepository<ICategoryRepository>(() => new CategoryRepository());
            repositoryService.RegisterRepository<IMobileActionRepository>(() => new MobileActionRepository());
            repositoryService.RegisterRepository<ILateralityRepository>(() => new LateralityRepository());
            repositoryService.RegisterRepository<IDraftDocumentRepository>(() => new DraftDocumentRepository());
            repositoryService.RegisterRepository<IAnnotationRepository>(() => new AnnotationRepository());

            // Localized strings are registered under the key "Multimedia" and are backed by
            // Strings.ResourceManager.
            resourceService.RegisterRepository("Multimedia", () => new Core.Globalization.ResourceRepository(Strings.ResourceManager));
        }
    }
}
