/*
 * Code-behind for IPinRegisterView; the class adds no logic beyond loading its XAML.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Authentication.Publics.Views;

namespace ZenreNor.Mobile.Modules.Authentication.Presentation.XF.Views
{
    public partial class PinRegisterView : RootContentView, IPinRegisterView
    {
        public PinRegisterView()
        {
            // Creates the controls declared in the paired XAML file.
            InitializeComponent();
        }
    }
}
