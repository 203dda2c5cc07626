/*
 * Code-behind for a content view whose layout comes from paired XAML and which is exposed through
 * IPatientMenuDishInputDetailsView.
 */
using Xamarin.Forms.Xaml;

using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views
{
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class PatientMenuDishInputDetailsView : RootContentView, IPatientMenuDishInputDetailsView
    {
        public PatientMenuDishInputDetailsView ()
        {
            // Compilation is skipped, so the XAML is parsed here at runtime and any markup error
            // only surfaces when this view is constructed.
            InitializeComponent ();
        }
    }
}
