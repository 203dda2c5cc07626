/*
 * Code-behind for a collection view that builds its layout from paired XAML and is exposed through
 * IPatientMealGroupSelectionViewV1.
 */
using Xamarin.Forms.Xaml;

using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views
{
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class PatientMealGroupSelectionViewV1 : RootCollectionView, IPatientMealGroupSelectionViewV1
    {
        public PatientMealGroupSelectionViewV1 ()
        {
            // With compilation skipped, the XAML is parsed here at runtime, so any markup error
            // only shows up when this view is constructed.
            InitializeComponent ();
        }
    }
}
