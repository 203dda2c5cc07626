/*
 * Code-behind for a content view that loads its layout from paired XAML and is exposed through
 * IPatientMenuEditViewV1.
 */
using Xamarin.Forms.Xaml;

using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views
{
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class PatientMenuEditViewV1 : RootContentView, IPatientMenuEditViewV1
    {
        public PatientMenuEditViewV1 ()
        {
            // The XAML is parsed here at runtime because compilation is skipped, so markup errors
            // only surface when the view is constructed.
            InitializeComponent ();
        }
    }
}
