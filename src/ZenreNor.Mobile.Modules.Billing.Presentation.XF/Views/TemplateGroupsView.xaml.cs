/*
 * Code-behind for TemplateGroupsView, a RootCollectionView implementing ITemplateGroupsView; its
 * constructor only loads the XAML-defined layout.
 */
using ZenreNor.Mobile.Modules.Billing.Publics.Views;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;

namespace ZenreNor.Mobile.Modules.Billing.Presentation.XF.Views
{
    public partial class TemplateGroupsView : RootCollectionView, ITemplateGroupsView
    {
        public TemplateGroupsView()
        {
            InitializeComponent();
        }
    }
}
