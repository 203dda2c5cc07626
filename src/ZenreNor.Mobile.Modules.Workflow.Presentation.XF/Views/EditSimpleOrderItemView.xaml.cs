/*
 * Content view implementing IEditSimpleOrderItemView; all of its construction is the
 * InitializeComponent call, which loads the paired XAML markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Workflow.Publics.Views;

namespace ZenreNor.Mobile.Modules.Workflow.Presentation.XF.Views
{
    public partial class EditSimpleOrderItemView : RootContentView, IEditSimpleOrderItemView
    {
        public EditSimpleOrderItemView()
        {
            InitializeComponent();
        }
    }
}
