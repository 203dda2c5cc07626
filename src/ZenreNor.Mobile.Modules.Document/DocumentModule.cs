/*
 * Registers the document module's localized strings under the "Document" key, backed by the
 * Strings resource manager, and registers a factory that supplies DocumentRepository for
 * IDocumentRepository.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Document.Publics.Repositories;
using ZenreNor.Mobile.Modules.Document.Repositories;
using ZenreNor.Mobile.Modules.Document.Resources;

namespace ZenreNor.Mobile.Modules.Document
{
    /// <summary>
    /// Module class for the document module.
    /// </summary>
    public class DocumentModule : IModule
    {
        /// <inheritdoc/>
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            // The "Document" key must match the key that DocumentHelper and DocumentUtilities pass
            // to GetResource, or their lookups will not reach these strings.
            resourceService.RegisterRepository(@"Document", () => new ResourceRepository(Strings.ResourceManager));

            repositoryService.RegisterRepository<IDocumentRepository>(() => new DocumentRepository());
        }
    }
}
