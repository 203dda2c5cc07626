/*
 * Code-behind for a collection view that loads its layout from paired XAML and is exposed through
 * IMealMomentOnDateSelectionView.
 */
using Xamarin.Forms.Xaml;

using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views
{
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class MealMomentOnDateSelectionView : RootCollectionView, IMealMomentOnDateSelectionView
    {
        public MealMomentOnDateSelectionView ()
        {
            // With compilation skipped, the markup is parsed here at runtime, so any XAML error
            // only appears when this view is constructed.
            InitializeComponent ();
        }
    }
}
