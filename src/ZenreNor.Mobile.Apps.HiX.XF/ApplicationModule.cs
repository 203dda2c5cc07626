using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Apps.HiX.XF
{
    /// <inheritdoc />
    class ApplicationModule : IModule
    {
        /// <inheritdoc />
        public void Register(IRepositoryService repositoryService, IResourceService resourceService) { }
    }
}
