/*
 * Code-behind for a collection view that takes its layout from paired XAML and is exposed through
 * IPatientMealGroupSelectionViewV2.
 */
using Xamarin.Forms.Xaml;

using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views
{
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class PatientMealGroupSelectionViewV2 : RootCollectionView, IPatientMealGroupSelectionViewV2
    {
        public PatientMealGroupSelectionViewV2 ()
        {
            // Because compilation is skipped, the XAML is parsed here at runtime, so any markup
            // error only appears when this view is constructed.
            InitializeComponent ();
        }
    }
}
