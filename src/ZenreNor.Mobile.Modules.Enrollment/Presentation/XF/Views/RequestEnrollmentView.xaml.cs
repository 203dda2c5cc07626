using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Views;

namespace ZenreNor.Mobile.Modules.Enrollment.Presentation.XF.Views
{
    /// <summary>
    /// The screen that enrolls the app by scanning an access code.
    /// </summary>
    public partial class RequestEnrollmentView : RootContentView, IRequestEnrollmentView
    {
        /// <summary>
        /// Builds the view from its XAML.
        /// </summary>
        public RequestEnrollmentView()
        {
            InitializeComponent();
        }
    }
}
