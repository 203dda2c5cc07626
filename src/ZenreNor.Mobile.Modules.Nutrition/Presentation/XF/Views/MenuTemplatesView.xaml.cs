/*
 * Code-behind for a content view that takes its layout from paired XAML and is exposed through
 * IMenuTemplatesView.
 */
using Xamarin.Forms.Xaml;

using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views
{
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class MenuTemplatesView : RootContentView, IMenuTemplatesView
    {
        public MenuTemplatesView ()
        {
            // The XAML is parsed here at runtime because compilation is skipped, so markup errors
            // only surface on construction.
            InitializeComponent ();
        }
    }
}
