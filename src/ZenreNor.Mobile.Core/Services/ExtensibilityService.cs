using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using System;

namespace ZenreNor.Mobile.Core.Services
{
    /// <summary>
    /// Provides functionality for registering new modules and presentation modules in the applications.
    /// </summary>
    public sealed class ExtensibilityService : IExtensibilityService
    {
        /// <summary>
        /// Registers the specified module. Models that belong to the module are added (see <see cref="M:ZenreNor.Mobile.Core.Extensibility.IModule.GetSupportedTypes" />), and the module gets an opurtinuty to register services (see <see cref="M:ZenreNor.Mobile.Core.Extensibility.IModule.Register(ZenreNor.Mobile.Core.Services.Interface.IRepositoryService,ZenreNor.Mobile.Core.Services.Interface.IResourceService)" />).
        /// </summary>
        /// <param name="module">The module to register.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="module"/> is <c>null</c>.</exception>
        public void RegisterModule(IModule module)
        {
            if (module == null) throw new ArgumentNullException(nameof(module));

            var repositoryService = ServiceLocator.Default.GetService<IRepositoryService>();
            var resourceService = ServiceLocator.Default.GetService<IResourceService>();

            // Models are registered before the module's Register runs, so its services can already
            // use the module's types.
            ModelRegistry.RegisterModelsFromModule(module.GetType());
            module.Register(repositoryService, resourceService);
        }

        /// <summary>
        /// Registers a new presentation module in the application. See <see cref="IPresentationModule" />.
        /// </summary>
        /// <param name="presentationModule">The presentation module to register.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="presentationModule"/> is <c>null</c>.</exception>
        public void RegisterPresentationModule(IPresentationModule presentationModule)
        {
            if (presentationModule == null)
            {
                throw new ArgumentNullException(nameof(presentationModule));
            }

            var viewService = ServiceLocator.Default.GetService<IViewService>();

            presentationModule.Register(viewService);
        }
    }
}
