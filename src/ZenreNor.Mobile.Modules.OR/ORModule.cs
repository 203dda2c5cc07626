/*
 * Registers the operating-room module with the app: a factory for the operating room repository,
 * and a resource repository under the key "OR" that reads the module's string resources. Both
 * registrations pass a factory lambda, not a ready-made instance.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;

using ZenreNor.Mobile.Modules.OR.Publics.Repositories;
using ZenreNor.Mobile.Modules.OR.Repositories;
using ZenreNor.Mobile.Modules.OR.Resources;

// ReSharper disable once CheckNamespace
namespace ZenreNor.Mobile.Modules.OR
{
    public class ORModule : IModule
    {
        public void Register(IRepositoryService repositoryService, IResourceService resourceService) {
            repositoryService.RegisterRepository<IOperatingRoomRepository>(() => new OperatingRoomRepository());
            resourceService.RegisterRepository("OR", () => new ResourceRepository(Strings.ResourceManager));
        }
    }
}
