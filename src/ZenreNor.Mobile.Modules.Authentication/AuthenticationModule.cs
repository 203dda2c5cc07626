/*
 * Registers the authentication module's dependencies: the two services go into the static
 * ServiceLocator.Default, while the repositories and the resource group go into the services
 * passed to Register.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Authentication.Constants;
using ZenreNor.Mobile.Modules.Authentication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Authentication.Repositories;
using ZenreNor.Mobile.Modules.Authentication.Services;
using ZenreNor.Mobile.Modules.Authentication.Resources;
using ZenreNor.Mobile.Modules.Authentication.ViewModels;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Repositories;
using ZenreNor.Mobile.Core.Authentication;

namespace ZenreNor.Mobile.Modules.Authentication
{
    /// <summary>
    /// Wires up the module's services, repositories and resource strings. Each registration passes
    /// a factory rather than a ready-made instance.
    /// </summary>
    public class AuthenticationModule : IModule
    {
        /// <summary>
        /// Register writes to two separate containers, its repositoryService parameter and the
        /// global locator, so a type must be resolved from the container it was registered with.
        /// </summary>
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            // These services are resolved through ServiceLocator.Default.GetService, not through
            // RepositoryService.
            ServiceLocator.Default.RegisterService<IContextFilterService>(() => new ContextFilterService());
            ServiceLocator.Default.RegisterService<ILogOnLoggingService>(() => new LogOnLoggingService());

            // AzureAuthenticationViewModel gets IAzureAuthenticationRepository back through
            // RepositoryService.GetRepository, which is served from this registration.
            repositoryService.RegisterRepository<IHiXAuthenticationRepository>(() => new HiXAuthenticationRepository());
            repositoryService.RegisterRepository<IContextFilterRepository>(() => new ContextFilterRepository());
            repositoryService.RegisterRepository<ILogOnGroupRepository>(() => new LogOnGroupRepository());
            repositoryService.RegisterRepository<IAzureAuthenticationRepository>(() => new AzureAuthenticationRepository());
            repositoryService.RegisterRepository<IAuthenticationLoggingRepository>(() => new AuthenticationLoggingRepository());

            // Strings looked up under AuthenticationConstants.Resource.Group, such as the
            // no-connection toast in AzureAuthenticationViewModel, come from this repository.
            resourceService.RegisterRepository(AuthenticationConstants.Resource.Group, () => new ResourceRepository(Resources.Authentication.ResourceManager));
            // ISessionRepository goes into the same repositoryService as the five repositories
            // above, so it is resolved through GetRepository like them.
            repositoryService.RegisterRepository<ISessionRepository>(() => new SessionRepository());
        }
    }
}
