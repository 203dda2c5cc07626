using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Views;

namespace ZenreNor.Mobile.Modules.Enrollment.Presentation.XF.Views
{
    /// <summary>
    /// The screen that lists the stored enrollments.
    /// </summary>
    public partial class ConnectionEnrollmentsView : RootContentView, IConnectionEnrollmentsView
    {
        /// <summary>
        /// Builds the view from its XAML.
        /// </summary>
        public ConnectionEnrollmentsView()
        {
            InitializeComponent();
        }
    }
}
