/*
 * Registers the results module with the app: a factory for the results repository under its
 * interface, and a string resource repository under the "Results" key.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Results.Publics.Repositories;
using ZenreNor.Mobile.Modules.Results.Repositories;
using ZenreNor.Mobile.Modules.Results.Resources;

namespace ZenreNor.Mobile.Modules.Results
{
    public class ResultsModule : IModule
    {
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            repositoryService.RegisterRepository<IResultsRepository>(() => new ResultsRepository());
            // The "Results" key here is the one the view models pass to GetResource for their
            // titles.
            resourceService.RegisterRepository("Results", () => new ResourceRepository(Strings.ResourceManager));
        }
    }
}
