/*
 * Order fields view implementing IOrderFieldsView on RootContentView; its constructor only loads
 * the XAML markup through InitializeComponent.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Workflow.Publics.Views;

namespace ZenreNor.Mobile.Modules.Workflow.Presentation.XF.Views
{
    public partial class OrderFieldsView : RootContentView, IOrderFieldsView
    {
        public OrderFieldsView()
        {
            InitializeComponent();
        }
    }
}
