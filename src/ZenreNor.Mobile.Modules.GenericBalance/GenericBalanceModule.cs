/*
 * Registers the module with the host. The balance repository is bound to its interface, and the
 * module's localized strings are registered under the module name so that text lookups for this
 * module find them.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.GenericBalance.Publics.Repositories;
using ZenreNor.Mobile.Modules.GenericBalance.Repositories;
using ZenreNor.Mobile.Modules.GenericBalance.Resources;

namespace ZenreNor.Mobile.Modules.GenericBalance {
    public class GenericBalanceModule : IModule {
        private const string ModuleName = "GenericBalance";

        public void Register(IRepositoryService repositoryService, IResourceService resourceService) {
            // A factory is passed rather than an instance, so the service decides when the
            // repository is built.
            repositoryService.RegisterRepository<IBalanceRepository>(() => new BalanceRepository());
            resourceService.RegisterRepository(ModuleName, () => new ResourceRepository(Strings.ResourceManager));
        }
    }
}
