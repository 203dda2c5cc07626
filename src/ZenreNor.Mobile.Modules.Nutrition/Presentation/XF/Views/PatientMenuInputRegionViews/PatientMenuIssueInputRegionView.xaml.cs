using Xamarin.Forms.Xaml;

using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views.PatientMenuInputRegionViews;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views.PatientMenuInputRegionViews
{
    /// <summary>
    /// The region of a patient menu where the issued dishes are registered.
    /// </summary>
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class PatientMenuIssueInputRegionView : RootContentView, IPatientMenuIssueInputRegionView
    {
        /// <summary>
        /// Builds the view from its XAML.
        /// </summary>
        public PatientMenuIssueInputRegionView ()
        {
            InitializeComponent ();
        }
    }
}
