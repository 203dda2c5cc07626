/*
 * Collection view on RootCollectionView implementing IWoundOrdersView; its constructor only loads
 * the XAML markup through InitializeComponent.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Workflow.Publics.Views;

namespace ZenreNor.Mobile.Modules.Workflow.Presentation.XF.Views
{
    public partial class WoundOrdersView : RootCollectionView, IWoundOrdersView
    {
        public WoundOrdersView()
        {
            InitializeComponent();
        }
    }
}
