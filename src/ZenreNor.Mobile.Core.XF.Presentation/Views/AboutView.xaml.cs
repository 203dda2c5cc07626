/*
 * Sealed content view that provides IAboutView; its layout comes from the paired XAML, loaded by
 * the constructor.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Views;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Presentation.Views
{
    public sealed partial class AboutView : RootContentView, IAboutView
    {
        public AboutView()
        {
            InitializeComponent();
        }
    }
}
