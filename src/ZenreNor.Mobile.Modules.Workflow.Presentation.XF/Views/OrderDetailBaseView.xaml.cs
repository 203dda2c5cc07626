/*
 * Content view implementing IOrderDetailBaseView on RootContentView; the constructor holds no
 * logic beyond loading its XAML markup through InitializeComponent.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Workflow.Publics.Views;

namespace ZenreNor.Mobile.Modules.Workflow.Presentation.XF.Views
{
    public partial class OrderDetailBaseView : RootContentView, IOrderDetailBaseView
    {
        public OrderDetailBaseView()
        {
            InitializeComponent();
        }
    }
}
