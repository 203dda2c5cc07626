/*
 * Wires the module in when it registers. It adds a factory for the predefined-text repository,
 * registers the module's string resources under "PredefinedText", and gives the predefined-text
 * service a factory that builds a PredefinedTextLibrary around whatever keyword action the service
 * supplies.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.PredefinedText.Repositories;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.PredefinedText.Publics.Repositories;
using ZenreNor.Mobile.Modules.PredefinedText.Resources;
using ZenreNor.Mobile.Modules.PredefinedText.Utilities;

namespace ZenreNor.Mobile.Modules.PredefinedText
{
    public class PredefinedTextModule : IModule
    {
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            repositoryService.RegisterRepository<IPredefinedTextRepository>(() => new PredefinedTextRepository());

            resourceService.RegisterRepository("PredefinedText", () => new ResourceRepository(Strings.ResourceManager));

            // IPredefinedTextService must already be resolvable from the default locator when
            // Register runs.
            var predefinedTextService = ServiceLocator.Default.GetService<IPredefinedTextService>();
            predefinedTextService.RegisterDefaultKeywordsFunc(action => new PredefinedTextLibrary(action));
        }
    }
}
