using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Lab.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Lab.Presentation.XF.Views
{
    /// <summary>
    /// Shows the cumulative lab results of a patient, one row per test, grouped by test group or template.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PatientCumulativeView : RootContentView, IPatientCumulativeView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public PatientCumulativeView()
        {
            InitializeComponent();
        }
    }
}
