/*
 * Registers the module's services: a factory for the composite form repository, and the module's
 * string resources under the key FormManager, the same key the screen executer uses to look up its
 * information messages.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.FormManager.Publics.Repositories;
using ZenreNor.Mobile.Modules.FormManager.Repositories;

namespace ZenreNor.Mobile.Modules.FormManager
{
    /// <summary>
    /// The Formmanager initialization class
    /// </summary>
    public class FormManagerModule : IModule
    {
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            repositoryService.RegisterRepository<ICompositeFormRepository>(()=> new CompositeFormRepository());
            resourceService.RegisterRepository("FormManager", ()=> new Core.Globalization.ResourceRepository(Resources.Strings.ResourceManager));
        }
    }
}
