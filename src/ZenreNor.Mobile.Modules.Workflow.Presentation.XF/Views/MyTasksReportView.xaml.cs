/*
 * RootCollectionView subclass implementing IMyTasksReportView; its constructor only calls
 * InitializeComponent to load the paired XAML markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Workflow.Publics.Views;

namespace ZenreNor.Mobile.Modules.Workflow.Presentation.XF.Views
{
    public partial class MyTasksReportView : RootCollectionView, IMyTasksReportView
    {
        public MyTasksReportView()
        {
            InitializeComponent();
        }
    }
}
