/*
 * Registers the EmergencyRoom module's repository factories and its string resources with the core
 * repository and resource services when the module is loaded.
 */
namespace ZenreNor.Mobile.Modules.EmergencyRoom
{
    using ZenreNor.Mobile.Core.Extensibility;
    using ZenreNor.Mobile.Core.Globalization;
    using ZenreNor.Mobile.Core.Services.Interface;
    using ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Repositories;
    using ZenreNor.Mobile.Modules.EmergencyRoom.Repositories;
    using ZenreNor.Mobile.Modules.EmergencyRoom.Resources;

    /// <summary>
    /// The <see cref="IModule" /> of the EmergencyRoom module.
    /// </summary>
    public class EmergencyRoomModule : IModule
    {
        /// <summary>
        /// The resource group name used for the EmergencyRoom module.
        /// </summary>
        private readonly string _resourceServiceGroup = "EmergencyRoom";

        /// <inheritdoc />
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            // Factories are passed as lambdas, so each repository is built by the repository
            // service when it asks for one, not here.
            repositoryService.RegisterRepository<IFilterDataRepository>(() => new FilterDataRepository());
            repositoryService.RegisterRepository<IRegistrationRepository>(() => new RegistrationRepository());
            // Resources are registered under the group name held in _resourceServiceGroup and are
            // read through the Strings resource manager.
            resourceService.RegisterRepository(_resourceServiceGroup, () => new ResourceRepository(Strings.ResourceManager));
        }
    }
}
