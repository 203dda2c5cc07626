/*
 * Registers the microphone module's parts at startup. It adds a document repository factory and a
 * "Microphone" resource repository backed by the Strings resources. It also puts factories for the
 * audio recorder and permission helper services into the default service locator.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Peripherals.Microphone.Publics.Repositories;
using ZenreNor.Mobile.Peripherals.Microphone.Publics.Services;
using ZenreNor.Mobile.Peripherals.Microphone.Repositories;
using ZenreNor.Mobile.Peripherals.Microphone.Services;
using ZenreNor.Mobile.Peripherals.Microphone.Resources;

namespace ZenreNor.Mobile.Peripherals.Microphone
{
    public class MicrophoneModule : IModule
    {
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)

        {
            // The factory lambdas let each registry decide when to create instances.
            repositoryService.RegisterRepository<IDocumentRepository>(() => new DocumentRepository());

            resourceService.RegisterRepository("Microphone", () => new Core.Globalization.ResourceRepository(Strings.ResourceManager));

            // Registered by interface, so consumers resolve these services through
            // ServiceLocator.Default.
            ServiceLocator.Default.RegisterService<IMultimediaAudioRecorderService>(() => new MultimediaAudioRecorderService());
            ServiceLocator.Default.RegisterService<IMultimediaRequestPermissionHelperService>(() => new MultimediaRequestPermissionHelperService());
        }
    }
}
