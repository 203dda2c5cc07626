using Xamarin.Forms.Xaml;

using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views.PatientMenuInputRegionViews;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views.PatientMenuInputRegionViews
{
    /// <summary>
    /// The order region of a patient menu, with fixed calendar menus.
    /// </summary>
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class PatientMenuOrderInputRegionViewV1 : RootContentView, IPatientMenuOrderInputRegionViewV1
    {
        /// <summary>
        /// Builds the view from its XAML.
        /// </summary>
        public PatientMenuOrderInputRegionViewV1 ()
        {
            InitializeComponent ();
        }
    }
}
