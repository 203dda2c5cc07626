/*
 * Code-behind for a collection view whose layout comes from its paired XAML markup and which is
 * exposed through IDishSelectionView.
 */
using Xamarin.Forms.Xaml;

using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views
{
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class DishSelectionView : RootCollectionView, IDishSelectionView
    {
        public DishSelectionView ()
        {
            // With compilation skipped, the XAML is parsed here at runtime, so markup errors only
            // surface when the view is constructed.
            InitializeComponent ();
        }
    }
}
