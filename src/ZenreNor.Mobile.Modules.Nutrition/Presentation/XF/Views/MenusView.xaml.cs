/*
 * Code-behind for a content view that loads its layout from paired XAML and is exposed through
 * IMenusView.
 */
using Xamarin.Forms.Xaml;

using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views
{
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class MenusView : RootContentView, IMenusView
    {
        public MenusView ()
        {
            // Compilation is skipped, so the XAML is parsed here at runtime and markup errors only
            // appear on construction.
            InitializeComponent ();
        }
    }
}
