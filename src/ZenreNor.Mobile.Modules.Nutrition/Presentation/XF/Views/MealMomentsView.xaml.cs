/*
 * Code-behind for a content view that builds its layout from paired XAML markup and is exposed
 * through IMealMomentsView.
 */
using Xamarin.Forms.Xaml;

using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Views
{
    [XamlCompilation (XamlCompilationOptions.Skip)]
    public partial class MealMomentsView : RootContentView, IMealMomentsView
    {
        public MealMomentsView ()
        {
            // Compilation is skipped, so the XAML is parsed at runtime here and markup errors only
            // surface on construction.
            InitializeComponent ();
        }
    }
}
