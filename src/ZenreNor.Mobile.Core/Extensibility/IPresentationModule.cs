using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Extensibility
{
    /// <summary>
    /// Interface for registering views.
    /// </summary>
    public interface IPresentationModule
    {
        /// <summary>
        /// Registers the views.
        /// </summary>
        /// <param name="viewService">The view service.</param>
        void Register(IViewService viewService);
    }
}
