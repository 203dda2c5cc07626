using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Extensibility
{
    /// <summary>
    /// Interface for registering services.
    /// </summary>
    /// <remarks>THIS IS WORK IN PROGRESS. DO NOT UTILIZE THIS.</remarks>
    public interface IModule
    {
        /// <summary>
        /// Registers the repositories.
        /// </summary>
        /// <param name="repositoryService">The repository service.</param>
        /// <param name="resourceService">The resource service.</param>
        void Register(IRepositoryService repositoryService, IResourceService resourceService);
    }
}
