using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.OR.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.OR.Publics.Views;

namespace ZenreNor.Mobile.Modules.OR.Presentation.XF
{
    /// <summary>
    /// Presentation module of the OR screens: maps the public view interfaces to their Xamarin.Forms views.
    /// </summary>
    public class ORPresentationModule : IPresentationModule
    {
        /// <summary>
        /// Registers the views of this module with the view service.
        /// </summary>
        /// <param name="viewService">The view service where views are registered</param>
        public void Register(IViewService viewService)
        {
            viewService.RegisterView<ISurgeryScheduleView>(() => { return new SurgeryScheduleView(); });
        }
    }
}
