/*
 * Content view implementing IAppStorageMenuView on top of RootContentView; the constructor builds
 * its controls from the paired XAML.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;

namespace ZenreNor.Mobile.Core.XF.Presentation.Views
{
    public partial class AppStorageMenuView : RootContentView, IAppStorageMenuView
    {
        public AppStorageMenuView()
        {
            InitializeComponent();
        }
    }
}
