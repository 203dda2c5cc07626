/*
 * Code-behind for a content view whose layout is built from paired XAML and which is exposed
 * through IMenuView.
 */
using Xamarin.Forms.Xaml;

using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views
{
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class MenuView : RootContentView, IMenuView
    {
        public MenuView ()
        {
            // With compilation skipped, the markup is parsed at runtime here, so XAML errors only
            // surface on construction.
            InitializeComponent ();
        }
    }
}
