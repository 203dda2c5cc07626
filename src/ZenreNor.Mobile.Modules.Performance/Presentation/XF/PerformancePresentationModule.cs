using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Presentation.Views;
using ZenreNor.Mobile.Modules.Performance.Publics.Views;

namespace ZenreNor.Mobile.Modules.Performance.Presentation.XF
{
    /// <summary>
    /// Maps the performance view interface to its Xamarin.Forms view.
    /// </summary>
    public class PerformancePresentationModule : IPresentationModule
    {
        /// <inheritdoc />
        public void Register(IViewService viewService)
        {
            // The view stands in the core presentation part (010).
            viewService.RegisterView<IPerformanceView>(() => new PerformanceView());
        }
    }
}
