/*
 * Collection view built on RootCollectionView and implementing ILegacyOrdersView; its constructor
 * does nothing beyond loading the XAML markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Workflow.Publics.Views;

namespace ZenreNor.Mobile.Modules.Workflow.Presentation.XF.Views
{
    public partial class LegacyOrdersView : RootCollectionView, ILegacyOrdersView
    {
        public LegacyOrdersView()
        {
            InitializeComponent();
        }
    }
}
