/*
 * Code-behind that backs the IHiXAuthenticationView contract with a XAML-defined layout.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Authentication.Publics.Views;

namespace ZenreNor.Mobile.Modules.Authentication.Presentation.XF.Views
{
    public partial class HiXAuthenticationView : RootContentView, IHiXAuthenticationView
    {
        public HiXAuthenticationView()
        {
            // Generated from the XAML; loads the declared controls into this instance.
            InitializeComponent();
        }
    }
}
