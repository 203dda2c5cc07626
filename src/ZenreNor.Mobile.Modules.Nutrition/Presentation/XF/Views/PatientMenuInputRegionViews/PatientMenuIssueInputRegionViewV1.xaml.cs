using Xamarin.Forms.Xaml;

using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views.PatientMenuInputRegionViews;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views.PatientMenuInputRegionViews
{
    /// <summary>
    /// The issue region of a patient menu, without menu phases.
    /// </summary>
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class PatientMenuIssueInputRegionViewV1 : RootContentView, IPatientMenuIssueInputRegionViewV1
    {
        /// <summary>
        /// Builds the view from its XAML.
        /// </summary>
        public PatientMenuIssueInputRegionViewV1 ()
        {
            InitializeComponent ();
        }
    }
}
