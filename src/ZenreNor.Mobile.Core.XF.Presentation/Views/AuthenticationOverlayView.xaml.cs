/*
 * Sealed RootContentView that serves as IAuthenticationOverlayView; its controls come from the
 * paired XAML, which the constructor loads.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Views;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Presentation.Views
{
    public sealed partial class AuthenticationOverlayView : RootContentView, IAuthenticationOverlayView
    {
        public AuthenticationOverlayView()
        {
            InitializeComponent();
        }
	}
}
