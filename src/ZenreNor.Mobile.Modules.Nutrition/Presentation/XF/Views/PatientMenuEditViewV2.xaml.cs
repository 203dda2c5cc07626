/*
 * Code-behind for a content view that builds its layout from paired XAML and is exposed through
 * IPatientMenuEditViewV2.
 */
using Xamarin.Forms.Xaml;

using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views
{
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class PatientMenuEditViewV2 : RootContentView, IPatientMenuEditViewV2
    {
        public PatientMenuEditViewV2 ()
        {
            // With compilation skipped, the XAML is parsed here at runtime, so markup errors only
            // surface when the view is constructed.
            InitializeComponent ();
        }
    }
}
