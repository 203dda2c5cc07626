/*
 * Registers the DCR module's two repository interfaces and its string resources with the app's
 * services. Each registration passes a factory lambda rather than a built instance.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dcr.Publics.Repositories;
using ZenreNor.Mobile.Modules.Dcr.Repositories;
using ZenreNor.Mobile.Modules.Dcr.Resources;

namespace ZenreNor.Mobile.Modules.Dcr
{
    /// <summary>
    /// <see cref="IModule" /> instance to register <see cref="IRepository">repositories</see> and <see cref="IResourceRepository">resources</see> used by the DCR Models.
    /// </summary>
    /// <seealso cref="IModule" />
    public class DcrModule : IModule
    {
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            repositoryService.RegisterRepository(typeof(IPrimaryCareRepository), () => new PrimaryCareRepository());
            repositoryService.RegisterRepository(typeof(IDcrRepository), () => new DcrRepository());

            // The key "DCR" is the one the view models pass to ResourceService.GetResource for
            // their edit, delete, confirmation and toast texts.
            resourceService.RegisterRepository("DCR", () => new ResourceRepository(Strings.ResourceManager));
        }
    }
}
