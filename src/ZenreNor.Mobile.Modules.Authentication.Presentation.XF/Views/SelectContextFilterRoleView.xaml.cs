/*
 * Code-behind implementing ISelectContextFilterRoleView, whose visual content is declared entirely
 * in XAML.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Authentication.Publics.Views;

namespace ZenreNor.Mobile.Modules.Authentication.Presentation.XF.Views
{
    public partial class SelectContextFilterRoleView : RootContentView, ISelectContextFilterRoleView
    {
        public SelectContextFilterRoleView()
        {
            // Generated method that parses the paired XAML and builds its controls.
            InitializeComponent();
        }
    }
}
