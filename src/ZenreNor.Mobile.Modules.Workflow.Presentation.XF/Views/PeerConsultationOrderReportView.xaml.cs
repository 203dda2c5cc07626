/*
 * Report view on RootCollectionView implementing IPeerConsultationOrderReportView; its constructor
 * has no logic beyond loading the paired XAML markup through InitializeComponent.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Workflow.Publics.Views;

namespace ZenreNor.Mobile.Modules.Workflow.Presentation.XF.Views
{
    public partial class PeerConsultationOrderReportView : RootCollectionView, IPeerConsultationOrderReportView
    {
        public PeerConsultationOrderReportView()
        {
            InitializeComponent();
        }
    }
}
