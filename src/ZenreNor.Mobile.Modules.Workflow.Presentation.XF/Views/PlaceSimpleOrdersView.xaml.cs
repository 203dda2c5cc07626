/*
 * Content view implementing IPlaceSimpleOrdersView on RootContentView; its construction consists
 * only of the InitializeComponent call that loads its XAML markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Workflow.Publics.Views;

namespace ZenreNor.Mobile.Modules.Workflow.Presentation.XF.Views
{
    public partial class PlaceSimpleOrdersView : RootContentView, IPlaceSimpleOrdersView
    {
        public PlaceSimpleOrdersView()
        {
            InitializeComponent();
        }
    }
}
