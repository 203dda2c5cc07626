/*
 * Code-behind implementing ISelectLogOnGroupView, registered by AuthenticationPresentationModule
 * and built from XAML.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Authentication.Publics.Views;

namespace ZenreNor.Mobile.Modules.Authentication.Presentation.XF.Views
{
    public partial class SelectLogOnGroupView : RootContentView, ISelectLogOnGroupView
    {
        public SelectLogOnGroupView()
        {
            // Creates the controls declared in the paired XAML file.
            InitializeComponent();
        }
    }
}
