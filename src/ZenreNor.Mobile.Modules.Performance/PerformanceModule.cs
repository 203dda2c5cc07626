/*
 * Registers the module's localized strings with the resource service when the module is loaded.
 */
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Performance.Resources;

namespace ZenreNor.Mobile.Modules.Performance
{
    /// <inheritdoc />
    public class PerformanceModule : Core.Extensibility.IModule
    {
        /// <inheritdoc />
        public void Register(IRepositoryService repositoryService,
            IResourceService resourceService)
        {
            // The key is the literal "Performance" from nameof, and a factory is passed rather
            // than a built repository.
            resourceService.RegisterRepository(nameof(Performance),
                () => new ResourceRepository(Strings.ResourceManager));
        }
    }
}
