/*
 * Code-behind for a content view that builds its layout from its paired XAML markup and is exposed
 * through IDishDetailsView.
 */
using Xamarin.Forms.Xaml;

using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views
{
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class DishDetailsView : RootContentView, IDishDetailsView
    {
        public DishDetailsView ()
        {
            // Compilation is skipped, so the XAML is parsed here at runtime and markup errors only
            // surface on construction.
            InitializeComponent ();
        }
    }
}
