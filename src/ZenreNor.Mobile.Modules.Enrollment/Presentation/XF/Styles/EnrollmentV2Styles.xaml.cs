using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Enrollment.Presentation.XF.Styles
{
    /// <summary>
    /// The enrollment screens' resources, merged into the application's resources.
    /// </summary>
    public partial class EnrollmentV2Styles : ResourceDictionary
    {
        /// <summary>
        /// Fills this dictionary from EnrollmentV2Styles.xaml.
        /// </summary>
        public EnrollmentV2Styles()
        {
            InitializeComponent();
        }
    }
}
