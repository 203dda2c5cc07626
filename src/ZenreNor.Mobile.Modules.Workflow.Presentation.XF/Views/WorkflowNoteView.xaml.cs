/*
 * Workflow note view implementing IWorkflowNoteView on RootContentView; its constructor only loads
 * the paired XAML markup through InitializeComponent.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Workflow.Publics.Views;

namespace ZenreNor.Mobile.Modules.Workflow.Presentation.XF.Views
{
    public partial class WorkflowNoteView : RootContentView, IWorkflowNoteView
    {
        public WorkflowNoteView()
        {
            InitializeComponent();
        }
    }
}
