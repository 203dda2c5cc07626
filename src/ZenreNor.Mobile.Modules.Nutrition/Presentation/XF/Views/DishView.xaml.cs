/*
 * Code-behind for a content view whose layout is built from its paired XAML and which is exposed
 * through IDishView.
 */
using Xamarin.Forms.Xaml;

using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views
{
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class DishView : RootContentView, IDishView
    {
        public DishView ()
        {
            // The XAML is loaded at runtime here because compilation is skipped, so markup errors
            // only appear on construction.
            InitializeComponent ();
        }
    }
}
