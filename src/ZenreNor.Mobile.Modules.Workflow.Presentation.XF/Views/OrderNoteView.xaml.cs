/*
 * Content view implementing IOrderNoteView on RootContentView; its constructor does nothing except
 * load the paired XAML markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Workflow.Publics.Views;

namespace ZenreNor.Mobile.Modules.Workflow.Presentation.XF.Views
{
    public partial class OrderNoteView : RootContentView, IOrderNoteView
    {
        public OrderNoteView()
        {
            InitializeComponent();
        }
    }
}
