using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Views;
using ZenreNor.Mobile.Modules.Enrollment.ViewModels;

namespace ZenreNor.Mobile.Modules.Enrollment.Controllers
{
    /// <summary>
    /// The enrollment screens: requesting an enrollment, the stored enrollments and switching
    /// between them.
    /// </summary>
    [DisableConfig]
    internal class EnrollmentController : ActionController
    {
        /// <summary>
        /// The request enrollment screen.
        /// </summary>
        [ActionText("Enrollment/RequestEnrollment_Title")]
        public ViewResult GetRequestEnrollmentView()
        {
            return new ViewResult<IRequestEnrollmentView>(() => new RequestEnrollmentViewModel());
        }

        /// <summary>
        /// Shows the request enrollment screen.
        /// </summary>
        public ShowViewResult ShowRequestEnrollment()
        {
            return new ShowViewResult($"{Name}/{nameof(GetRequestEnrollmentView)}");
        }

        /// <summary>
        /// The stored enrollments screen.
        /// </summary>
        [ActionText("Enrollment/ConnectionEnrollments_Title")]
        public ViewResult GetEnrollmentSettingsView()
        {
            return new ViewResult<IConnectionEnrollmentsView>(() => new ConnectionEnrollmentsViewModel());
        }

        /// <summary>
        /// Shows the stored enrollments; true when the screen closed because none remain.
        /// </summary>
        public ShowViewResult<bool> ShowEnrollmentSettings()
        {
            return new ShowViewResult<bool>($"{Name}/{nameof(GetEnrollmentSettingsView)}")
            {
                Mode = ShowViewMode.ModalWithNavigation
            };
        }

        /// <summary>
        /// The switch enrollment screen.
        /// </summary>
        [ActionText("Enrollment/SwitchEnrollment_Title")]
        public ViewResult GetSwitchEnrollmentView()
        {
            return new ViewResult<ISwitchEnrollmentView>(() => new SwitchEnrollmentViewModel());
        }

        /// <summary>
        /// Shows the switch enrollment screen.
        /// </summary>
        public ShowViewResult ShowSwitchEnrollmentView()
        {
            return new ShowViewResult($"{Name}/{nameof(GetSwitchEnrollmentView)}")
            {
                Mode = ShowViewMode.ModalWithNavigation
            };
        }
    }
}
