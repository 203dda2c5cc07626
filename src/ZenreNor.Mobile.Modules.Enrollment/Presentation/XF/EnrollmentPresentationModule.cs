/*
 * Registers a factory for the request, stored-enrollments and switch enrollment view interfaces
 * with the view service, so each interface can later be resolved to its Xamarin.Forms view.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Enrollment.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Views;

namespace ZenreNor.Mobile.Modules.Enrollment.Presentation.XF
{
    /// <summary>
    /// Maps the enrollment view interfaces to their Xamarin.Forms views.
    /// </summary>
    public class EnrollmentPresentationModule : IPresentationModule
    {
        /// <inheritdoc />
        public void Register(IViewService viewService)
        {
            // Each registration passes a factory rather than an instance, so no view is built at
            // registration time.
            viewService.RegisterView<IRequestEnrollmentView>(() => new RequestEnrollmentView());
            viewService.RegisterView<IConnectionEnrollmentsView>(() => new ConnectionEnrollmentsView());
            viewService.RegisterView<ISwitchEnrollmentView>(() => new SwitchEnrollmentView());
        }
    }
}
