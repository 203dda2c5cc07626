using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Views;

namespace ZenreNor.Mobile.Modules.Enrollment.Presentation.XF.Views
{
    /// <summary>
    /// The screen that picks the enrollment and environment to log on with.
    /// </summary>
    public partial class SwitchEnrollmentView : RootContentView, ISwitchEnrollmentView
    {
        /// <summary>
        /// Builds the view from its XAML.
        /// </summary>
        public SwitchEnrollmentView()
        {
            InitializeComponent();
        }
    }
}
