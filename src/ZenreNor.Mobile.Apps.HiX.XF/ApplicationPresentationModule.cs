using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Apps.HiX.XF
{
    /// <inheritdoc />
    public class ApplicationPresentationModule : IPresentationModule
    {
        /// <inheritdoc />
        public void Register(IViewService viewService) { }
    }
}
