/*
 * Code-behind binding the IPinResumeView contract to a XAML-defined layout.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Authentication.Publics.Views;

namespace ZenreNor.Mobile.Modules.Authentication.Presentation.XF.Views
{
    public partial class PinResumeView : RootContentView, IPinResumeView
    {
        public PinResumeView()
        {
            // Loads the XAML markup into this instance.
            InitializeComponent();
        }
    }
}
