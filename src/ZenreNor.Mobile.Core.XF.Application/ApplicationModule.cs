using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Application.Repositories;
using ZenreNor.Mobile.Core.XF.Application.Repositories.Interfaces;

namespace ZenreNor.Mobile.Core.XF.Application
{
    internal class ApplicationModule : IModule
    {
        /// <summary>
        /// Each repository is registered with a factory, so no instance exists until one is first
        /// requested; the "Options" resources are the barcode screen's input options.
        /// </summary>
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            repositoryService.RegisterRepository<IColorSchemeRepository>(() => new ColorSchemeRepository());
            repositoryService.RegisterRepository<IDisabledActionsRepository>(() => new DisabledActionsRepository());
            resourceService.RegisterRepository("Options", () => new Globalization.ResourceRepository(new System.Resources.ResourceManager("ZenreNor.Mobile.Core.XF.Application.Resources.Options", typeof(ApplicationModule).Assembly)));
        }
    }
}
