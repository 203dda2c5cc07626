/*
 * Code-behind for a content view that builds its layout from paired XAML markup and is exposed
 * through IPatientMenuDishDetailsView.
 */
using Xamarin.Forms.Xaml;

using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views
{
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class PatientMenuDishDetailsView : RootContentView, IPatientMenuDishDetailsView
    {
        public PatientMenuDishDetailsView ()
        {
            // With compilation skipped, the markup is parsed here at runtime, so any XAML error
            // only appears when this view is constructed.
            InitializeComponent ();
        }
    }
}
